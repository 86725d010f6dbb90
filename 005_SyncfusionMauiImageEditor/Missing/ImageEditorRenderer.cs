// The editor's renderer: it puts the editor's layout (ImageEditLayout) into the editor and
// forwards the editor's calls to it; the layout does the edits.
namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>Holds the editor's layout and forwards the editor's edits to it.</summary>
    internal class ImageEditorRenderer
    {
        internal ImageEditorRenderer(SfImageEditor imageEditor)
        {
            this.ImageEditor = imageEditor;
            this.Layout = new ImageEditLayout(imageEditor);
            imageEditor.Children.Add(this.Layout);
        }

        /// <summary>Gets the editor this renderer draws.</summary>
        internal IImageEditor ImageEditor { get; }

        /// <summary>Gets the editor's layout: the scroll view, the image layout and the crop layer.</summary>
        internal ImageEditLayout Layout { get; }

        /// <summary>Gets the actions the layout takes on the image.</summary>
        internal IToolbarActions ImageActions => this.Layout;

        /// <summary>Gets the states of the editor: the edit in progress.</summary>
        internal ImageEditLayout ImageStates => this.Layout;

        /// <summary>Gets the annotations on the image.</summary>
        internal ImageEditLayout Annotations => this.Layout;

        internal List<AnnotationDetails> GetAnnotations() => this.Layout.GetAnnotationDetails();

        internal void OnRender(ICanvas canvas)
        {
            Color background = (Color)((SfImageEditor)this.ImageEditor).GetValue(SfImageEditor.ImageEditorBackgroundProperty);
            canvas.FillColor = background;
            canvas.FillRectangle(((SfImageEditor)this.ImageEditor).Bounds);
        }

        internal Task<bool> IsImageEqualAsync()
        {
            SfImageEditor editor = (SfImageEditor)this.ImageEditor;
            byte[]? loaded = ImageHelper.GetImageBytes(editor.Source);
            byte[]? edited = this.ImageEditor.ImageBytes;
            bool isSameImage = loaded == edited || (loaded != null && edited != null && loaded.AsSpan().SequenceEqual(edited));
            return Task.FromResult(isSameImage && !this.Layout.AreAnnotationsAdded);
        }

        internal Task<Stream> CreateSaveImageStreamAsync(Size? imageSize, ImageFileType? fileType, string fileName) =>
            this.ImageEditor.SaveAsEditedSource(this.ImageEditor.ImageSource!, fileType ?? ImageFileType.Jpeg, Rect.Zero, Math.Max(this.ImageEditor.FlipX, this.ImageEditor.FlipY), this.ImageEditor.Angle, true, imageSize, null, fileName);

        internal void Crop(ImageCropType cropType) => this.ImageActions.Crop(cropType, null, null, false);

        internal void Crop(double xRatio, double yRatio) => this.ImageActions.Crop(ImageCropType.Custom, null, new Point(xRatio, yRatio), false);

        internal void Crop(Rect cropRect, bool isEllipse) => this.ImageActions.Crop(null, cropRect, null, isEllipse);

        internal void StackOrder(StackOrderPosition position) =>
            this.ImageActions.UpdateZIndex(position is StackOrderPosition.Front or StackOrderPosition.Forward, position is StackOrderPosition.Forward or StackOrderPosition.Backward);

        internal void SetZoomLevel(double zoomLevel)
        {
            if (this.Layout.HasImageLayout)
            {
                this.ImageActions.ZoomTo(zoomLevel);
            }
        }

        internal void SetAllowZoom(bool allowZoom)
        {
            if (this.Layout.HasImageLayout)
            {
                this.ImageActions.EnableOrDisableZoom(allowZoom);
            }
        }

        internal void SetMaximumZoomLevel(double maximumZoomLevel)
        {
            if (this.Layout.HasImageLayout)
            {
                this.ImageActions.SetMaximumZoomLevel(maximumZoomLevel);
            }
        }
    }
}
