using System.Linq;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;
using Syncfusion.Pdf.Graphics;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer.Annotations
{
    internal class ShapeCanvas : AnnotationCanvas
    {
        #region Private Fields

        /// <summary>
        /// Current shape mode of the canvas.
        /// </summary>
        ShapeType shapeMode;

        /// <summary>
        /// Four floats. This is reset to zeros on each touch only while the mode is Line or Arrow.
        /// </summary>
        float[] drawPoints;
        /// <summary>
        /// Arrow points
        /// </summary>
        float[] arrowPoints;

        /// <summary>
        /// Annotation settings.
        /// </summary>
        AnnotationSettings settings;

        #endregion

        #region Private Properties

        /// <summary>
        /// Sets the annotation mode.
        /// </summary>
        ShapeType annotationMode
        {
            // The value goes straight to shapeMode, which keeps the default ShapeType until this
            // is set.
            set { shapeMode = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeCanvas"/> class.
        /// </summary>
        /// <param name="settings">The annotation settings to be applied to the canvas.</param>
        public ShapeCanvas(AnnotationSettings settings)
        {
            this.settings = settings;
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Raised when the pointer device touches, moves on, or is lifted from the touch surface of the annotation canvas.
        /// </summary>
        public override void OnTouch(PointerEventArgs e)
        {
            // The base handler runs first for every pointer event, whatever the shape mode.
            base.OnTouch(e);
            {
                switch (shapeMode)
                {
                    // Polygon, Cloud, Polyline, Rectangle and Circle add nothing beyond the base
                    // handler, and unlisted types fall through.
                    case ShapeType.Polygon:
                    case ShapeType.Cloud:
                    case ShapeType.Polyline:
                        {
                            break;
                        }
                    case ShapeType.Rectangle:
                    case ShapeType.Circle:
                        {
                            break;
                        }
                    case ShapeType.Line:
                    case ShapeType.Arrow:
                        {
                            // A fresh array replaces the old one on every touch event, so no
                            // earlier values survive between events.
                            drawPoints = new float[] { 0, 0, 0, 0 };
                            break;
                        }
                }
            }
        }
        #endregion
    }
}
