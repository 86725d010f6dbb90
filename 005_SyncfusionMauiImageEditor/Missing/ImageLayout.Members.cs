// The members of ImageLayout that ImageEditLayout and ImageLayout.cs use and the first commit
// defines nowhere: the edited image it shows, rotating and mirroring it, its size and frame, reset
// and zoom, and the annotations it holds as the editor's layout asks for them (its
// ImageEditLayoutHelper).
namespace Syncfusion.Maui.ImageEditor
{
    internal partial class ImageLayout : ImageEditLayoutHelper
    {
        private bool flipX;

        private bool flipY;

        private Aspect userViewMode = Aspect.AspectFit;

        private Size? pixelSize;

        /// <summary>
        /// Gets or sets the edited image; the image view shows it.
        /// </summary>
        internal ImageSource? EditedSource
        {
            get => this.imageEditorInfo.ImageSource;
            set
            {
                this.imageEditorInfo.ImageSource = value;
                this.pixelSize = null;
                if (this.imageView != null)
                {
                    this.imageView.Source = value;
                }

                this.InvalidateDrawable();
            }
        }

        /// <summary>Gets the image the image view shows.</summary>
        internal ImageSource? Source => this.imageView?.Source;

        /// <summary>Gets or sets a value indicating whether the image is mirrored left to right.</summary>
        internal bool FlipX
        {
            get => this.flipX;
            set
            {
                if (this.flipX != value)
                {
                    this.flipX = value;
                    this.TransformImage(0, ImageFlipDirection.Horizontal);
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether the image is mirrored top to bottom.</summary>
        internal bool FlipY
        {
            get => this.flipY;
            set
            {
                if (this.flipY != value)
                {
                    this.flipY = value;
                    this.TransformImage(0, ImageFlipDirection.Vertical);
                }
            }
        }

        /// <summary>Gets or sets the size of the edited image in pixels; until set, the size of its pixels.</summary>
        internal Size PixelSize
        {
            get => this.pixelSize ?? (this.imageEditorInfo.ImageBytes is byte[] bytes ? ImageHelper.GetPixelSize(bytes) : Size.Zero);
            set => this.pixelSize = value;
        }

        /// <summary>Gets the pixels of the image to one unit of the layout.</summary>
        internal double ImageScale => this.ImageFrame.Width > 0 ? this.PixelSize.Width / this.ImageFrame.Width : 1;

        /// <summary>
        /// Gets where the image is shown in the layout: its pixel size fitted into the image view,
        /// or the pixel size itself before the layout has a size.
        /// </summary>
        internal Rect ImageFrame
        {
            get
            {
                Rect view = this.imageView != null && this.imageView.Frame.Width > 0 ? this.imageView.Frame : new Rect(0, 0, this.Width, this.Height);
                if (view.Width <= 0 || view.Height <= 0 || this.PixelSize.Width <= 0)
                {
                    return new Rect(Point.Zero, this.PixelSize);
                }

                double scale = Math.Min(view.Width / this.PixelSize.Width, view.Height / this.PixelSize.Height);
                Size shown = new Size(this.PixelSize.Width * scale, this.PixelSize.Height * scale);
                return new Rect(view.X + (view.Width - shown.Width) / 2, view.Y + (view.Height - shown.Height) / 2, shown.Width, shown.Height);
            }
        }

        internal bool ShowHorizontalLine { get; set; }

        internal bool ShowVerticalLine { get; set; }

        internal Aspect UserViewMode
        {
            set
            {
                this.userViewMode = value;
                if (this.imageView != null)
                {
                    this.imageView.Aspect = value;
                }
            }
        }

        internal bool IsLassoEnabled { get; set; }

        internal IAnnotationView? SelectedAnnotation => this.annotationsLayout?.SelectedAnnotation;

        internal IEnumerable<View> AnnotationViews => this.annotationsLayout?.AnnotationViews ?? [];

        internal Rect AnnotationArea => this.ImageFrame;

        internal List<View> CustomViews => this.annotationsLayout?.CustomViews ?? [];

        internal List<AnnotationDetails> GetAnnotationDetails() => this.annotationsLayout?.GetAnnotationDetails() ?? [];

        internal void LoadAnnotations(List<AnnotationDetails>? annotations) => this.annotationsLayout?.LoadAnnotations(annotations);

        /// <summary>Rotates the edited image by the angle, clockwise.</summary>
        internal void UpdateImageRotation(double rotation) => this.TransformImage(rotation, ImageFlipDirection.None);

        /// <summary>Shows the loaded image again, with no edits.</summary>
        internal void Reset()
        {
            this.flipX = false;
            this.flipY = false;
            this.imageEditorInfo.ImageSource = this.imageEditorInfo.Source;
            this.imageEditorInfo.ActionsCache.RotateActionCache = 0;
            this.pixelSize = null;
            this.ResetView(false);
        }

        internal Task ResetZoom()
        {
            this.UpdateImageZoomFactor(1);
            return Task.CompletedTask;
        }

        internal void UpdateImageZoomFactor(double zoomFactor) => this.imageEditorInfo.UpdateZoomLevel(zoomFactor);

        /// <summary>Lays the image out at its own size again, after a crop frame was shown over it.</summary>
        internal void RestoreRenderSize() => ((IView)this).InvalidateMeasure();

        /// <summary>The frame of an animated image that is shown, as a still image.</summary>
        internal ImageSource GetFrameImage() =>
            ImageHelper.FromBytes(ImageHelper.Crop(this.imageEditorInfo.ImageBytes!, new Rect(Point.Zero, this.PixelSize), false));

        internal void InvalidateDrawable()
        {
            this.InvalidateMeasureContent();
            ((IView)this).InvalidateMeasure();
        }

        internal void BeginUpdate() => this.BatchBegin();

        internal void EndUpdate() => this.BatchCommit();

        protected override void OnHandlerChanged()
        {
            base.OnHandlerChanged();
            if (this.Handler != null && this.imageView == null && this.imageEditorInfo.ImageSource != null)
            {
                this.ResetView(false);
            }
        }

        /// <summary>Mirrors or turns the edited image's pixels and shows the result; the annotations go with the image.</summary>
        private void TransformImage(double rotation, ImageFlipDirection flipDirection)
        {
            this.EditedSource = ImageHelper.FromBytes(ImageHelper.Transform(this.imageEditorInfo.ImageBytes!, rotation, flipDirection));
            if (flipDirection == ImageFlipDirection.None)
            {
                this.annotationsLayout?.RotateAnnotations(rotation);
            }
            else
            {
                this.annotationsLayout?.FlipAnnotations(this.PixelSize, flipDirection);
            }
        }

        void ImageEditLayoutHelper.AddShape(AnnotationShape shapeType, ImageEditorShapeSettings shapeSettings) => this.AddShape(shapeType, shapeSettings);

        void ImageEditLayoutHelper.AddCustomView(View customView, ImageEditorAnnotationSettings annotationSettings) => this.AddCustomView(customView, annotationSettings);

        void ImageEditLayoutHelper.AddText(string text, ImageEditorTextSettings textSettings) => this.AddText(text, textSettings);

        void ImageEditLayoutHelper.ClearAnnotations() => this.ClearAnnotations();

        void ImageEditLayoutHelper.DeleteAnnotation() => this.DeleteAnnotation(true);

        void ImageEditLayoutHelper.ClearSelection() => this.ClearSelection();

        void ImageEditLayoutHelper.SendForwardBackward(bool isBackward) => this.UpdateZIndex(!isBackward, true);

        void ImageEditLayoutHelper.SendToFront() => this.UpdateZIndex(true, false);

        void ImageEditLayoutHelper.SendToBack() => this.UpdateZIndex(false, false);

        void ImageEditLayoutHelper.SelectAnnotation(object annotationID) => this.SelectAnnotation(annotationID);

        /// <summary>Sizes the image view for a flip the first time the flip animation steps.</summary>
        private bool UpdateImageView(ImageFlipDirection flipDirection, double width, double height, double scaleX, double scaleY, bool isImageUpdated)
        {
            if (!isImageUpdated)
            {
                this.imageView.WidthRequest = width;
                this.imageView.HeightRequest = height;
                this.annotationsLayout?.FlipAnnotations(new Size(width * Math.Max(scaleX, 1), height * Math.Max(scaleY, 1)), flipDirection);
            }

            return true;
        }

        /// <summary>Applies the effect values an undo step recorded to the edited image.</summary>
        private void EffectsSerialization(int blur, double brightness, double contrast, float hue, float saturation)
        {
            byte[] bytes = this.imageEditorInfo.ImageBytes!;
            bytes = ImageHelper.ApplyEffect(bytes, ImageEffect.Blur, blur);
            bytes = ImageHelper.ApplyEffect(bytes, ImageEffect.Brightness, brightness * 100);
            bytes = ImageHelper.ApplyEffect(bytes, ImageEffect.Contrast, contrast * 100);
            bytes = ImageHelper.ApplyEffect(bytes, ImageEffect.Hue, hue);
            bytes = ImageHelper.ApplyEffect(bytes, ImageEffect.Saturation, saturation);
            this.EditedSource = ImageHelper.FromBytes(bytes);
        }
    }
}
