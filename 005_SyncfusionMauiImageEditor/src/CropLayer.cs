using System.Collections.Generic;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Class CropLayer.
    /// </summary>
    internal class CropLayer : SfDrawableView, ITouchListener
    {
        private bool isPressed;
        /// <summary>
        /// Null until a list is created. Any index taken from cropEdgeIndex is only usable once the
        /// list exists and is long enough.
        /// </summary>
        private List<Rect> cropEdges;
        /// <summary>
        /// An int field starts at 0, which is also the first valid list index. A default of 0
        /// therefore cannot, by itself, mean that no edge is selected.
        /// </summary>
        private int cropEdgeIndex;
        /// <summary>
        /// A value type, so before it is assigned this is the zero rect at the origin. Any crop
        /// computed against it then has no area to work within.
        /// </summary>
        private Rect imageFrame;
        /// <summary>
        /// Starts as (0, 0, 0, 0) rather than null, so an unset crop and a crop of zero size at the
        /// origin look the same.
        /// </summary>
        private Rect cropRectangle;
        private IImageEditor imageEditorInfo;
        /// <summary>
        /// An enum field starts as whichever ImageCropType member has the underlying value 0, until
        /// it is assigned.
        /// </summary>
        private ImageCropType cropType;
        private ImageLayout? imageLayout;
        private Action<(Point? Ratio, ImageCropType? Type, bool IsEllipse, Rect TargetRect)>? cropChanged;
        private bool isEllipse;
        private Point? cropRatio;
        private Point pressedPoint;
        private Rect pressedRect;

        /// <summary>
        /// Initializes a new instance of the <see cref="CropLayer"/> class, with no edge selected.
        /// </summary>
        internal CropLayer()
        {
            this.cropEdgeIndex = -1;
            this.cropEdges = new List<Rect>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CropLayer"/> class.
        /// </summary>
        /// <param name="imageEditor">Specifies editor information</param>
        /// <param name="cropType">The crop type.</param>
        /// <param name="imageFrame">The image frame to draw the crop.</param>
        /// <param name="ratio">Specifies crop ratio</param>
        /// <param name="cropRect">Specifies crop rect</param>
        public CropLayer(IImageEditor imageEditor, ImageCropType cropType, Rect imageFrame, Point? ratio, Rect? cropRect) : this()
        {
            this.imageEditorInfo = imageEditor;
            this.imageFrame = imageFrame;
            this.CropType = cropType;
            this.SetCropRatio(ratio, cropRect);
        }

        /// <summary>
        /// Occurs when the crop frame is taken off the editor.
        /// </summary>
        internal event EventHandler? Removing;

        /// <summary>
        /// Gets the crop frame in the image's pixels.
        /// </summary>
        internal Rect TargetRect
        {
            get
            {
                Size pixels = this.imageLayout?.PixelSize ?? this.imageFrame.Size;
                double scale = this.imageFrame.Width > 0 ? pixels.Width / this.imageFrame.Width : 1;
                Rect target = new Rect((this.cropRectangle.X - this.imageFrame.X) * scale, (this.cropRectangle.Y - this.imageFrame.Y) * scale, this.cropRectangle.Width * scale, this.cropRectangle.Height * scale);
                return Rect.Intersect(new Rect(Math.Round(target.X), Math.Round(target.Y), Math.Round(target.Width), Math.Round(target.Height)), new Rect(Point.Zero, pixels));
            }
        }

        /// <summary>
        /// Gets the width of the crop frame as it is shown.
        /// </summary>
        internal double CropWidth => this.cropRectangle.Width;

        /// <summary>
        /// Gets the height of the crop frame as it is shown.
        /// </summary>
        internal double CropHeight => this.cropRectangle.Height;

        /// <summary>
        /// Gets or sets the handle being dragged: 0 to 3 the corners, 4 to 7 the sides, 8 the frame; -1 none.
        /// </summary>
        internal int TouchIndex
        {
            get => this.cropEdgeIndex;
            set => this.cropEdgeIndex = value;
        }

        /// <summary>
        /// Gets or sets the crop frame as it is shown.
        /// </summary>
        internal Rect CroppedAreaRect
        {
            get => this.cropRectangle;
            set => this.UpdateCropAreaRect(value);
        }

        internal double CropViewWidth
        {
            set => this.imageFrame.Width = value;
        }

        internal double CropViewHeight
        {
            set => this.imageFrame.Height = value;
        }

        internal double Left
        {
            set => this.imageFrame.X = value;
        }

        internal double Top
        {
            set => this.imageFrame.Y = value;
        }

        internal double LeftRight
        {
            get => this.cropRectangle.X;
            set => this.cropRectangle.X = value;
        }

        internal double TopBottom
        {
            get => this.cropRectangle.Y;
            set => this.cropRectangle.Y = value;
        }

        /// <summary>
        /// Shows the crop frame over the image the layout shows, and tells the callback of each change.
        /// </summary>
        internal void Initialize(ImageLayout layout, Action<(Point? Ratio, ImageCropType? Type, bool IsEllipse, Rect TargetRect)> cropChanged, IImageEditor imageEditor)
        {
            this.imageLayout = layout;
            this.cropChanged = cropChanged;
            this.imageEditorInfo = imageEditor;
            this.imageFrame = this.GetImageFrame(layout.ImageFrame);
        }

        /// <summary>
        /// Sets the crop frame: of the type, over the rectangle (in the image's pixels), or of the ratio;
        /// gives back the type and rectangle it took.
        /// </summary>
        internal void CropView(ref ImageCropType? cropType, ref Rect? cropRect, Point? ratio, bool isEllipse)
        {
            this.isEllipse = isEllipse;
            this.imageFrame = this.imageLayout != null ? this.GetImageFrame(this.imageLayout.ImageFrame) : this.imageFrame;
            this.CropType = cropType ?? ImageCropType.Free;
            this.SetCropRatio(ratio, cropRect);
            cropType = this.cropType;
            cropRect = this.TargetRect;
            this.OnCropChanged();
        }

        /// <summary>
        /// Sets the crop frame as it is shown.
        /// </summary>
        internal void UpdateCropAreaRect(Rect rect)
        {
            this.cropRectangle = rect;
            this.SetUndoRedoState();
        }

        /// <summary>
        /// Shows the crop frame as an undo or redo left it.
        /// </summary>
        internal void SetUndoRedoState()
        {
            this.UpdateSelectedIndex();
            this.InvalidateDrawable();
        }

        /// <inheritdoc/>
        protected override void OnParentChanged()
        {
            base.OnParentChanged();
            if (this.Parent == null)
            {
                this.Removing?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets the crop type.
        /// </summary>
        /// <value>The crop type.</value>
        internal ImageCropType CropType
        {
            // Write-only: there is no getter, so the crop type cannot be read back through this
            // property. Free and Rectangle frames cover the image; a Rectangle keeps its ratio.
            set
            {
                this.cropType = value;
                Size pixels = this.imageLayout?.PixelSize ?? this.imageFrame.Size;
                this.cropRatio = value == ImageCropType.Rectangle ? new Point(pixels.Width, pixels.Height) : null;
                this.cropRectangle = this.imageFrame;
            }
        }

        /// <summary>
        /// Performs an action when touched
        /// </summary>
        /// <param name="e">Touch information</param>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            Point touchPoint = e.TouchPoint;
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    this.cropEdgeIndex = this.cropEdges.FindIndex(edge => edge.Contains(touchPoint));
                    this.cropEdgeIndex = this.cropEdgeIndex < 0 && this.cropRectangle.Contains(touchPoint) ? 8 : this.cropEdgeIndex;
                    this.isPressed = this.cropEdgeIndex >= 0;
                    this.pressedPoint = touchPoint;
                    this.pressedRect = this.cropRectangle;
                    break;
                case PointerActions.Moved when this.isPressed:
                    if (this.cropEdgeIndex == 8)
                    {
                        double x = Math.Clamp(this.pressedRect.X + touchPoint.X - this.pressedPoint.X, this.imageFrame.Left, this.imageFrame.Right - this.pressedRect.Width);
                        double y = Math.Clamp(this.pressedRect.Y + touchPoint.Y - this.pressedPoint.Y, this.imageFrame.Top, this.imageFrame.Bottom - this.pressedRect.Height);
                        this.cropRectangle = new Rect(x, y, this.pressedRect.Width, this.pressedRect.Height);
                    }
                    else if (this.cropRatio == null)
                    {
                        this.CalculateFreeHandleCropRect(touchPoint);
                    }
                    else
                    {
                        this.CalculateCropRect(touchPoint);
                    }

                    this.UpdateSelectedIndex();
                    this.InvalidateDrawable();
                    break;
                case PointerActions.Released:
                case PointerActions.Cancelled:
                    if (this.isPressed)
                    {
                        this.isPressed = false;
                        this.cropEdgeIndex = -1;
                        this.OnCropChanged();
                    }

                    break;
            }
        }

        /// <summary>
        /// Updates the size changes of the image editor.
        /// </summary>
        /// <param name="newImageFrame">The new image rect.</param>
        internal void UpdateSize(Rect newImageFrame)
        {
            Rect frame = this.GetImageFrame(newImageFrame);
            if (this.imageFrame.Width > 0 && this.imageFrame.Height > 0)
            {
                double scaleX = frame.Width / this.imageFrame.Width, scaleY = frame.Height / this.imageFrame.Height;
                this.cropRectangle = new Rect(frame.X + (this.cropRectangle.X - this.imageFrame.X) * scaleX, frame.Y + (this.cropRectangle.Y - this.imageFrame.Y) * scaleY, this.cropRectangle.Width * scaleX, this.cropRectangle.Height * scaleY);
            }

            this.imageFrame = frame;
            this.SetUndoRedoState();
        }

        /// <summary>
        /// Method to render crop in canvas.
        /// </summary>
        /// <param name="canvas">The canvas to draw.</param>
        /// <param name="dirtyRect">The dirty rect to invalidate.</param>
        protected override void OnDraw(ICanvas canvas, Microsoft.Maui.Graphics.RectF dirtyRect)
        {
            if (this.cropRectangle.Width <= 0 || this.cropRectangle.Height <= 0)
            {
                return;
            }

            this.DrawOutsideHighlight(canvas);
            this.DrawCropRectangle(canvas);
            this.DrawGuidelines(canvas);
            this.DrawCropCornerHandles(canvas, 4, 12);
            this.DrawCropCenterHandles(canvas, 3, 12);
        }

        /// <summary>
        /// Draws the outside highlight.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        private void DrawOutsideHighlight(ICanvas canvas)
        {
            canvas.FillColor = Color.FromRgba(0, 0, 0, 0.5);
            canvas.FillRectangle(new Rect(this.imageFrame.X, this.imageFrame.Y, this.imageFrame.Width, this.cropRectangle.Top - this.imageFrame.Top));
            canvas.FillRectangle(new Rect(this.imageFrame.X, this.cropRectangle.Bottom, this.imageFrame.Width, this.imageFrame.Bottom - this.cropRectangle.Bottom));
            canvas.FillRectangle(new Rect(this.imageFrame.X, this.cropRectangle.Top, this.cropRectangle.Left - this.imageFrame.Left, this.cropRectangle.Height));
            canvas.FillRectangle(new Rect(this.cropRectangle.Right, this.cropRectangle.Top, this.imageFrame.Right - this.cropRectangle.Right, this.cropRectangle.Height));
        }

        /// <summary>
        /// Draws the crop rectangle.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        private void DrawCropRectangle(ICanvas canvas)
        {
            canvas.StrokeColor = Colors.White;
            canvas.StrokeSize = 1;
            canvas.DrawRectangle(this.cropRectangle);
            if (this.isEllipse)
            {
                canvas.DrawEllipse(this.cropRectangle);
            }
        }

        /// <summary>
        /// Draws the crop corner handles.
        /// </summary>
        /// <param name="canvas">The canvas to draw.</param>
        /// <param name="cornerRadius">The crop rect corner radius.</param>
        /// <param name="edgeRectWidth">Malanpulations rect width.</param>
        private void DrawCropCornerHandles(ICanvas canvas, float cornerRadius, double edgeRectWidth)
        {
            canvas.FillColor = Colors.White;
            foreach (Rect edge in this.cropEdges.Take(4))
            {
                canvas.FillCircle(edge.Center, (double)cornerRadius);
            }
        }

        /// <summary>
        /// Draws the crop center handles.
        /// </summary>
        /// <param name="canvas">The canvas to draw.</param>
        /// <param name="cornerRadius">The crop rect corner radius.</param>
        /// <param name="edgeRectWidth">Malanpulations rect width.</param>
        private void DrawCropCenterHandles(ICanvas canvas, float cornerRadius, double edgeRectWidth)
        {
            canvas.FillColor = Colors.White;
            foreach (Rect edge in this.cropEdges.Skip(4))
            {
                canvas.FillRoundedRectangle(new Rect(edge.Center.X - edgeRectWidth / 2, edge.Center.Y - cornerRadius, edgeRectWidth, cornerRadius * 2), (double)cornerRadius);
            }
        }

        /// <summary>
        /// Draws the guidelines.
        /// </summary>
        /// <param name="canvas">The canvas</param>
        private void DrawGuidelines(ICanvas canvas)
        {
            canvas.StrokeColor = Colors.White.WithAlpha(0.6f);
            for (int line = 1; line < 3; line++)
            {
                double x = this.cropRectangle.X + this.cropRectangle.Width * line / 3, y = this.cropRectangle.Y + this.cropRectangle.Height * line / 3;
                if (this.imageLayout?.ShowVerticalLine != false)
                {
                    canvas.DrawLine((float)x, (float)this.cropRectangle.Top, (float)x, (float)this.cropRectangle.Bottom);
                }

                if (this.imageLayout?.ShowHorizontalLine != false)
                {
                    canvas.DrawLine((float)this.cropRectangle.Left, (float)y, (float)this.cropRectangle.Right, (float)y);
                }
            }
        }

        /// <summary>
        /// Calculates the free handle crop rect.
        /// </summary>
        /// <param name="touchPoint">The touch point.</param>
        private void CalculateFreeHandleCropRect(Point touchPoint)
        {
            const double minimum = 20;
            double left = this.pressedRect.Left, top = this.pressedRect.Top, right = this.pressedRect.Right, bottom = this.pressedRect.Bottom;
            double dx = touchPoint.X - this.pressedPoint.X, dy = touchPoint.Y - this.pressedPoint.Y;
            if (this.cropEdgeIndex is 0 or 3 or 7)
            {
                left = Math.Clamp(left + dx, this.imageFrame.Left, right - minimum);
            }

            if (this.cropEdgeIndex is 1 or 2 or 5)
            {
                right = Math.Clamp(right + dx, left + minimum, this.imageFrame.Right);
            }

            if (this.cropEdgeIndex is 0 or 1 or 4)
            {
                top = Math.Clamp(top + dy, this.imageFrame.Top, bottom - minimum);
            }

            if (this.cropEdgeIndex is 2 or 3 or 6)
            {
                bottom = Math.Clamp(bottom + dy, top + minimum, this.imageFrame.Bottom);
            }

            this.cropRectangle = new Rect(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Calculates the crop rect.
        /// </summary>
        /// <param name="touchPoint">The touch point.</param>
        private void CalculateCropRect(Point touchPoint)
        {
            this.CalculateFreeHandleCropRect(touchPoint);
            double ratio = this.cropRatio!.Value.Y / this.cropRatio.Value.X;
            Rect free = this.cropRectangle;
            double width = this.cropEdgeIndex is 4 or 6 ? free.Height / ratio : free.Width;
            double height = width * ratio;
            double maxWidth = this.cropEdgeIndex is 0 or 3 or 7 ? this.pressedRect.Right - this.imageFrame.Left : this.imageFrame.Right - this.pressedRect.Left;
            double maxHeight = this.cropEdgeIndex is 0 or 1 or 4 ? this.pressedRect.Bottom - this.imageFrame.Top : this.imageFrame.Bottom - this.pressedRect.Top;
            double fit = Math.Min(1, Math.Min(maxWidth / width, maxHeight / height));
            width *= fit;
            height *= fit;
            double x = this.cropEdgeIndex is 0 or 3 or 7 ? this.pressedRect.Right - width : this.pressedRect.Left;
            double y = this.cropEdgeIndex is 0 or 1 or 4 ? this.pressedRect.Bottom - height : this.pressedRect.Top;
            this.cropRectangle = new Rect(x, y, width, height);
        }

        /// <summary>
        /// Sets the crop ratio.
        /// </summary>
        private void SetCropRatio(Point? ratio, Rect? rect)
        {
            if (ratio is Point customRatio)
            {
                this.cropType = ImageCropType.Custom;
                this.cropRatio = customRatio;
            }

            if (this.cropRatio is Point frameRatio)
            {
                double width = this.imageFrame.Width, height = width * frameRatio.Y / frameRatio.X;
                if (height > this.imageFrame.Height)
                {
                    height = this.imageFrame.Height;
                    width = height * frameRatio.X / frameRatio.Y;
                }

                this.cropRectangle = new Rect(this.imageFrame.Center.X - width / 2, this.imageFrame.Center.Y - height / 2, width, height);
            }

            this.SetCropRectangle(rect);
        }

        /// <summary>
        /// Sets the crop rectangle.
        /// </summary>
        /// <param name="cropRect">The crop rect for custom view.</param>
        private void SetCropRectangle(Rect? cropRect)
        {
            if (cropRect is Rect rect)
            {
                Size pixels = this.imageLayout?.PixelSize ?? this.imageFrame.Size;
                double scale = pixels.Width > 0 ? this.imageFrame.Width / pixels.Width : 1;
                this.cropRectangle = Rect.Intersect(new Rect(this.imageFrame.X + rect.X * scale, this.imageFrame.Y + rect.Y * scale, rect.Width * scale, rect.Height * scale), this.imageFrame);
            }

            this.UpdateSelectedIndex();
        }

        /// <summary>
        /// Updates the index of the selected.
        /// </summary>
        private void UpdateSelectedIndex()
        {
            const double size = 24;
            Rect crop = this.cropRectangle;
            Point[] handles =
            [
                new Point(crop.Left, crop.Top), new Point(crop.Right, crop.Top), new Point(crop.Right, crop.Bottom), new Point(crop.Left, crop.Bottom),
                new Point(crop.Center.X, crop.Top), new Point(crop.Right, crop.Center.Y), new Point(crop.Center.X, crop.Bottom), new Point(crop.Left, crop.Center.Y),
            ];
            this.cropEdges = handles.Select(handle => new Rect(handle.X - size / 2, handle.Y - size / 2, size, size)).ToList();
        }

        /// <summary>
        /// Tells the callback of the crop frame and draws it again.
        /// </summary>
        private void OnCropChanged()
        {
            this.UpdateSelectedIndex();
            this.cropChanged?.Invoke((this.cropRatio, this.cropType, this.isEllipse, this.TargetRect));
            this.InvalidateDrawable();
        }

        /// <summary>
        /// The image frame of the image layout, moved into the coordinates of the layout that holds this layer.
        /// </summary>
        private Rect GetImageFrame(Rect layoutImageFrame)
        {
            for (Element? element = this.imageLayout; element is VisualElement view && element != this.Parent; element = element.Parent)
            {
                layoutImageFrame.X += view.X;
                layoutImageFrame.Y += view.Y;
            }

            return layoutImageFrame;
        }
    }
}
