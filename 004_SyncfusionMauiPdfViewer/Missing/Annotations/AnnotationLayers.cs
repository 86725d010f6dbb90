using System.ComponentModel;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Annotations;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class AnnotationsLoader
    {
        /// <summary>Raises the changes of the annotation as the viewer's, once.</summary>
        internal void Follow(Annotation annotation)
        {
            annotation.PropertyChanged -= this.Annotation_PropertyChanged;
            annotation.PropertyChanged += this.Annotation_PropertyChanged;
        }

        /// <summary>Tells that a property of the annotation is about to change; a handler may cancel it.</summary>
        internal void OnAnnotationPropertyChanging(Annotation annotation, AnnotationPropertyChangingEventArgs e)
        {
            this.AnnotationPropertyChanging?.Invoke(annotation, e);
        }
    }

    internal partial class AnnotationContainerExt
    {
        /// <summary>
        /// Square, circle and polyline modes get a canvas the shape is dragged out on, as the line,
        /// arrow and polygon modes get theirs.
        /// </summary>
        internal void StartShapeDrawing(AnnotationMode annotationMode)
        {
            ShapeType? shapeType = annotationMode switch
            {
                AnnotationMode.Square => ShapeType.Rectangle,
                AnnotationMode.Circle => ShapeType.Circle,
                AnnotationMode.Polyline => ShapeType.Polyline,
                _ => null,
            };
            if (shapeType != null)
            {
                var shapeCanvas = new ShapeCanvasExt(this.Settings, shapeType.Value) { BackgroundColor = Colors.Transparent, ZIndex = 1 };
                shapeCanvas.AnnotationDrawingCompleted += this.ShapeCanvas_AnnotationDrawingCompleted;
                this.Add(shapeCanvas);
            }
        }

        /// <summary>Takes every drawing canvas off the layer, wherever it lies among the views drawn since.</summary>
        internal void EndDrawing()
        {
            foreach (var canvas in this.Children.OfType<AnnotationCanvas>().Where(canvas => canvas is InkCanvasExt or ShapeCanvasExt).ToList())
            {
                if (canvas is InkCanvasExt inkCanvas)
                {
                    inkCanvas.AnnotationDrawingCompleted -= this.InkCanvas_AnnotationDrawingCompleted;
                }
                else
                {
                    ((ShapeCanvasExt)canvas).AnnotationDrawingCompleted -= this.ShapeCanvas_AnnotationDrawingCompleted;
                }

                this.Remove(canvas);
            }
        }

        /// <summary>Makes the annotation's view again from its values, in the same place among the page's views.</summary>
        internal void RefreshView(Annotation annotation)
        {
            if (annotation.View is InkAnnotationView or ShapeAnnotationView && this.Children.IndexOf(annotation.View) is int index and >= 0)
            {
                this.RemoveAt(index);
                annotation.View = null;
                this.ShowAnnotation(annotation);
                this.Remove(annotation.View);
                this.Insert(index, annotation.View);
            }
        }
    }

    internal partial class ViewportManager
    {
        /// <summary>The renderer that scales the annotations as the pages are scaled; null before a document shows.</summary>
        internal AnnotationRenderer? Renderer { get; set; }
    }
}
