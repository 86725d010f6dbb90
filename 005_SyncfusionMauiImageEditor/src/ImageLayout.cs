namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Represents the layout to hold image view and annotations.
    /// </summary>
    internal partial class ImageLayout : Core.Internals.ImageEditorLayoutBase
    {
        #region Private Fields

        /// <summary>
        /// Holds the image editor instance.
        /// </summary>
        private IImageEditor imageEditorInfo;
        
        /// <summary>
        /// Holds the toolbar action instance.
        /// </summary>
        private IToolbarActions toolbarActions;
        
        /// <summary>
        /// Holds the image view.
        /// </summary>
        private Core.Internals.ImageViewExt imageView;
        
        /// <summary>
        /// Holds the annotation layout.
        /// </summary>
        private AnnotationsLayout annotationsLayout;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageLayout"/> class.
        /// </summary>
        /// <param name="imageEditorInfo">image editor instance.</param>
        /// <param name="toolbarActions">toolbar action instance.</param>
        internal ImageLayout(IImageEditor imageEditorInfo, IToolbarActions toolbarActions)
        {
            this.imageEditorInfo = imageEditorInfo;
            this.toolbarActions = toolbarActions;
            this.HorizontalOptions = LayoutOptions.Fill;
            this.VerticalOptions = LayoutOptions.Fill;
            WireImageLoadedEvent();
        }

        #endregion Constructor

        #region Internal Methods

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="stream">serialized data.</param>
        internal void GetSerializeData(Stream stream)
        {
            SerializationHelper.Serialize(stream, this.imageView, this.annotationsLayout!, this.imageEditorInfo);
            return;
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="stream">serialized data.</param>
        internal void DeserializeData(Stream stream)
        {
            SerializationHelper.Deserialize(stream, this.imageView, this.annotationsLayout!, this.imageEditorInfo);
            if (this.annotationsLayout != null && this.annotationsLayout.CanvasView != null)
            {
                this.annotationsLayout.CanvasView.IsToolbarEnabled = true;
            }

            this.toolbarActions.HasRedo(this.imageEditorInfo.ActionsCache.HasRedoCache());
        }

        /// <summary>
        /// Flip the image.
        /// </summary>
        /// <param name="flipDirection">flip direction.</param>
        internal async void FlipImage(ImageFlipDirection flipDirection)
        {
            bool isImageUpdated = false;
            ImageFlipDirection imageFlip = flipDirection;
            if (flipDirection == ImageFlipDirection.Horizontal)
            {
                this.imageEditorInfo.ImageBounds.FlipDirection = (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Horizontal)? ImageFlipDirection.None : ImageFlipDirection.Horizontal;
                imageFlip = this.imageEditorInfo.ImageBounds.FlipDirection;
            }
            else if (flipDirection == ImageFlipDirection.Vertical)
            {
                this.imageEditorInfo.ImageBounds.FlipDirection = (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Vertical)? ImageFlipDirection.None : ImageFlipDirection.Vertical;
                imageFlip = this.imageEditorInfo.ImageBounds.FlipDirection;
            }
            else
            {
                if (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Both)
                {
                    this.imageEditorInfo.ImageBounds.FlipDirection = ImageFlipDirection.Vertical;
                    imageFlip = ImageFlipDirection.Horizontal;
                }
                else if (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Vertical)
                {
                    this.imageEditorInfo.ImageBounds.FlipDirection = ImageFlipDirection.Both;
                    imageFlip = ImageFlipDirection.Horizontal;
                }
                else if (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Horizontal)
                {
                    this.imageEditorInfo.ImageBounds.FlipDirection = ImageFlipDirection.Both;
                    imageFlip = ImageFlipDirection.Vertical;
                }
                else
                {
                    this.imageEditorInfo.ImageBounds.FlipDirection = ImageFlipDirection.Horizontal;
                    imageFlip = ImageFlipDirection.Horizontal;
                }
            }

            var flipLayoutVisibility = (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Vertical) ? LayoutOptions.Fill : LayoutOptions.Start;
            double flipViewWidth = (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Vertical) ? this.imageEditorInfo.DesiredSize.Width : (this.imageEditorInfo.ImageBounds.Height * this.imageEditorInfo.ImageZoomFactor);
            double flipViewHeight = (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Vertical) ? (this.imageEditorInfo.ImageBounds.Width * this.imageEditorInfo.ImageZoomFactor) : this.imageEditorInfo.DesiredSize.Height;

            var originalScaleX = 0d;
            var originalScaleY = 0d;
            if (this.annotationsLayout != null && this.annotationsLayout.AnnotationCollection.Count() > 0)
            {
                long proportionalViewWidth = (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Vertical) ? (long)this.imageEditorInfo.DesiredSize.Width : (long)(this.imageEditorInfo.ImageBounds.Height * this.imageEditorInfo.ImageZoomFactor);
                long proportionalViewHeight = (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Vertical) ? (long)(this.imageEditorInfo.ImageBounds.Width * this.imageEditorInfo.ImageZoomFactor) : (long)this.imageEditorInfo.DesiredSize.Height;
                originalScaleX = this.annotationsLayout.AvailableSize.Width / proportionalViewWidth;
                originalScaleY = this.annotationsLayout.AvailableSize.Height / proportionalViewHeight;
                proportionalViewWidth *= (int)originalScaleX;
                proportionalViewHeight *= (int)originalScaleY;
                this.annotationsLayout.FlipAnnotations(new Size(proportionalViewWidth, proportionalViewHeight), flipDirection);
            }

            if (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Both)
            {
                this.imageView.AnchorX = 0.5;
                this.imageView.AnchorY = 0.5;
                if (flipDirection == ImageFlipDirection.Horizontal)
                {
                    await Task.WhenAll(this.imageView.RotateTo(180, 400, Easing.Linear));
                }
                else
                {
                    await Task.WhenAll(this.imageView.RotateYTo(180, 400, Easing.Linear));
                }

                this.imageView.RotationX = 0;
                this.imageView.RotationY = 0;
                this.imageView.Rotation = 0;
            }
            else if (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Vertical)
            {
                isImageUpdated = true;
                flipViewWidth = this.imageView.Width;
                flipViewHeight = this.imageView.Height;
                this.imageView.WidthRequest = 0;
                this.imageView.HeightRequest = 0;
                this.imageEditorInfo.ImageBounds = new Size(flipViewWidth, flipViewHeight);
                this.imageView.WidthRequest = this.imageEditorInfo.ImageBounds.Width;
                this.imageView.HeightRequest = this.imageEditorInfo.ImageBounds.Height;
                this.imageView.Rotation = 0;
                this.imageView.RotationX = (flipDirection == ImageFlipDirection.Horizontal) ? 0 : this.imageView.RotationX;
                this.imageView.RotationY = (flipDirection == ImageFlipDirection.Horizontal) ? this.imageView.RotationY : 0;
                RotateAnimation.Animate(0, 180, (value) =>
                {
                    isImageUpdated = UpdateImageView(flipDirection, flipViewWidth, flipViewHeight, originalScaleX, originalScaleY, isImageUpdated);

                    if (flipDirection == ImageFlipDirection.Horizontal)
                    {
                        this.imageView.RotationY = value;
                    }
                    else
                    {
                        this.imageView.RotationX = value;
                    }
                }, 
                16, 
                400);
            }
            else
            {
                flipViewWidth = this.imageView.Height;
                flipViewHeight = this.imageView.Width;
                this.imageView.WidthRequest = flipViewWidth;
                this.imageView.HeightRequest = flipViewHeight;
                this.imageEditorInfo.ImageBounds = new Size(flipViewHeight, flipViewWidth);
                RotateAnimation.Animate(0, 180, (value) =>
                {
                    isImageUpdated = UpdateImageView(flipDirection, flipViewWidth, flipViewHeight, originalScaleX, originalScaleY, isImageUpdated);

                    if (flipDirection != ImageFlipDirection.Horizontal)
                    {
                        this.imageView.RotationX = value;
                    }
                    else
                    {
                        this.imageView.RotationY = value;
                    }
                },
                16,
                700, Easing.Linear);
            }

            this.imageView.HorizontalOptions = flipLayoutVisibility;
            this.imageView.VerticalOptions = flipLayoutVisibility;
            this.imageView.WidthRequest = flipViewWidth;
            this.imageView.HeightRequest = flipViewHeight;
            this.imageEditorInfo.ImageBounds = new Size(flipViewWidth, flipViewHeight);

            if (this.annotationsLayout != null)
            {
                this.annotationsLayout.UpdateLayout();
                if (this.annotationsLayout.CanvasView != null)
                {
                    this.annotationsLayout.CanvasView.InvalidateMeasure();
                }
            }
           
            if (this.imageEditorInfo.ActionsCache.CropActionCache.Id != 0 || this.imageEditorInfo.ActionsCache.RotateActionCache > 0)
            {
                this.annotationsLayout!.AnnotationCollection.Clear();
                this.annotationsLayout.ActionChildren.Clear();
                this.annotationsLayout.CanvasView!.Children.Clear();
                this.annotationsLayout.CanvasView.Children.Add(this.annotationsLayout.SelectionView);
                this.annotationsLayout.CanvasView.Children.Add(this.annotationsLayout.CropView);
            }

            var newRect = new Rect(0, 0, flipViewWidth, flipViewHeight);
            this.imageEditorInfo.ActionsCache.UpdateFlipAction(newRect, flipDirection);
            this.toolbarActions?.HasUndo(this.imageEditorInfo.ActionsCache.HasUndoCache());
            this.toolbarActions?.HasRedo(this.imageEditorInfo.ActionsCache.HasRedoCache());
        }

        /// <summary>
        /// Event to rotate the image.
        /// </summary>
        /// <param name="rotation">rotation value.</param>
        /// <param name="availableWidth">availableWidth size.</param>
        /// <param name="availabelHeight">available height.</param>
        internal async void RotateImage(double rotation, double availableWidth, double availabelHeight)
        {
            if ((rotation / 90) % 2 != 0)
            {
                this.annotationsLayout!.RotateTapped = true;
                this.annotationsLayout.AvailableSize = new Size(availabelHeight, availableWidth);
                this.annotationsLayout.CanvasView!.SetRect = true;
            }

            this.imageView.Width = availableWidth;
            this.imageView.Height = availabelHeight;
            this.imageView.WidthRequest = this.imageView.DesiredSize.Width;
            this.imageView.HeightRequest = this.imageView.DesiredSize.Height;
            this.imageView.Rotation = rotation;
            this.imageEditorInfo.ImageBounds = new Size(this.imageView.DesiredSize.Height, this.imageView.DesiredSize.Width);
            this.annotationsLayout!.RotateAnnotations(rotation);
            this.annotationsLayout.CanvasView!.InvalidateMeasure();
            if (this.imageView.WidthRequest != this.imageEditorInfo.DesiredSize.Width && (this.imageView.Width != -1 || this.imageView.Height != -1))
            {
                bool isHorizontalFlip = (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Horizontal);
                if (!this.annotationsLayout.RotateTapped && !isHorizontalFlip)
                {
                    await Task.WhenAny(this.imageView.ScaleTo(this.imageView.WidthRequest / this.imageView.DesiredSize.Height, 400, Easing.SinInOut), this.imageEditorInfo.RotateScale());
                }
                else
                {
                    this.annotationsLayout.RotateTapped = false;
                }

                if (this.imageEditorInfo.ActionsCache.CropActionCache.Id != 0 || this.imageEditorInfo.ActionsCache.RotateActionCache > 0)
                {
                    this.annotationsLayout.AnnotationCollection.Clear();
                    this.annotationsLayout.ActionChildren.Clear();
                    this.annotationsLayout.CanvasView!.Children.Clear();
                    this.annotationsLayout.CanvasView.Children.Add(this.annotationsLayout.SelectionView);
                    this.annotationsLayout.CanvasView.Children.Add(this.annotationsLayout.CropView);
                }
            }

            this.annotationsLayout.AvailableSize = new Size(availableWidth, availabelHeight);
            if (this.annotationsLayout.CanvasView!.Width != -1 && this.annotationsLayout.CanvasView.Height != -1 && !this.imageEditorInfo.ActionsCache.CropActionCache.IsCrop && this.imageEditorInfo.ActionsCache.RotateActionCache == 0)
            {
                bool isHorizontalFlip = (this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Horizontal);
                long proportionalViewWidth = ((int)rotation / 90 % 2 != 0) ? (long)availabelHeight : (long)availableWidth;
                long proportionalViewHeight = ((int)rotation / 90 % 2 != 0) ? (long)availableWidth : (long)availabelHeight;
                proportionalViewWidth *= (int)availableWidth / proportionalViewWidth;
                proportionalViewHeight *= (int)availabelHeight / proportionalViewHeight;
                double oldRotation = this.imageEditorInfo.ActionsCache.RotateActionCache - 90;
                var newSelectStartPoint = new Point(oldRotation >= 0 ? proportionalViewWidth - this.annotationsLayout.SelectionView.SelectedStartPoint.Y : this.annotationsLayout.SelectionView.SelectedStartPoint.X, oldRotation >= 0 ? this.annotationsLayout.SelectionView.SelectedStartPoint.X : proportionalViewHeight - this.annotationsLayout.SelectionView.SelectedStartPoint.Y);
                var newSelectEndPoint = new Point(oldRotation >= 0 ? proportionalViewWidth - this.annotationsLayout.SelectionView.SelectedEndPoint.Y : this.annotationsLayout.SelectionView.SelectedEndPoint.X, oldRotation >= 0 ? this.annotationsLayout.SelectionView.SelectedEndPoint.X : proportionalViewHeight - this.annotationsLayout.SelectionView.SelectedEndPoint.Y);
                var newRect = new Rect(newSelectStartPoint, new Size(Math.Abs(newSelectStartPoint.X - newSelectEndPoint.X), Math.Abs(newSelectStartPoint.Y - newSelectEndPoint.Y)));
                var newCropRect = new Rect(isHorizontalFlip ? proportionalViewWidth - this.annotationsLayout.CropView.LeftRight : this.annotationsLayout.CropView.LeftRight, this.annotationsLayout.CropView.TopBottom, proportionalViewWidth, proportionalViewHeight);
                foreach (AnnotationBase annotation in this.annotationsLayout.AnnotationCollection.Where(annotation => !annotation.IsShapeSelected && annotation.IsStraightLine))
                {
                    annotation.IsShapeSelected = false;
                    if (this.imageEditorInfo.ShowLines)
                    {
                        annotation.CreateAnnotationView(annotation.AnnotationType!);
                    }

                    continue;
                }

                this.imageEditorInfo.ImageBounds = new Size(proportionalViewWidth, proportionalViewHeight);
                this.imageView.WidthRequest = proportionalViewWidth;
                this.imageView.HeightRequest = proportionalViewHeight;
                this.imageView.Rotation = rotation;
                this.annotationsLayout.CanvasView!.WidthRequest = availableWidth;
                this.annotationsLayout.CanvasView.HeightRequest = availabelHeight;
                this.annotationsLayout.SelectionView.CancelMove();
                this.annotationsLayout.SelectionView.UpdateSelectionRect(newRect, false);
                this.annotationsLayout.SelectionView.SelectedStartPoint = newSelectStartPoint;
                this.annotationsLayout.SelectionView.SelectedEndPoint = newSelectEndPoint;
                this.annotationsLayout.CropView.Top = 0;
                this.annotationsLayout.CropView.Left = 0;
                this.annotationsLayout.CropView.CropViewWidth = proportionalViewWidth;
                this.annotationsLayout.CropView.CropViewHeight = proportionalViewHeight;
                this.annotationsLayout.CropView.LeftRight = newCropRect.Left;
                this.annotationsLayout.CropView.TopBottom = newCropRect.Top;
                this.annotationsLayout.CropView.UpdateCropAreaRect(new Rect(newCropRect.Left, newCropRect.Top, newCropRect.Width, newCropRect.Height));
            }

            this.imageEditorInfo.ActionsCache.UpdateRotateAction(new Rect(0, 0, this.imageEditorInfo.ImageBounds.Width, this.imageEditorInfo.ImageBounds.Height), rotation, Convert.ToInt32(this.annotationsLayout.CanvasView.HeightRequest), Convert.ToInt32(this.annotationsLayout.CanvasView.WidthRequest));
            this.annotationsLayout!.IsEditing = false;
        }

        /// <summary>
        /// Resets the image view.
        /// </summary>
        /// <param name="isSourceChange">isSourceChange.</param>
        internal void ResetView(bool isSourceChange)
        {
            if (this.annotationsLayout == null)
            {
                this.AddAnnotationLayout();
            }
            else
            {
                this.UpdateImageView();
                this.AddAnnotationLayout();
            }
        }

        /// <summary>
        /// Event to apply the effects.
        /// </summary>
        /// <param name="editorEffects">editor effects instance.</param>
        /// <param name="value">value.</param>
        /// <param name="format">file format.</param>
        internal async void ApplyEffects(ImageEffect editorEffects, double value, ImageFileType format)
        {
            if (DeviceInfo.Platform != DevicePlatform.iOS)
            {
                DeviceDisplay.Current.KeepScreenOn = false;
            }

            if (this.annotationsLayout == null)
            {
                this.AddAnnotationLayout();
            }

            var viewHandler = this.imageView.Handler as IImageViewHandler;
            if (viewHandler?.PlatformView is null)
            {
                return;
            }

            EditorAction currentEditorAction = this.imageEditorInfo.ActionsCache.CurrentEditorAction(true);
            switch (editorEffects)
            {
                case ImageEffect.Blur:
                    {
                        Blur.ApplyBlur(viewHandler.PlatformView, value);
                        if (currentEditorAction! != null)
                        {
                            currentEditorAction.IsEffectApplied = (this.imageEditorInfo.ImageEdit.BlurValue != value) ? true : false;
                        }

                        this.imageEditorInfo.ImageEdit.BlurValue = value;
                        break;
                    }

                case ImageEffect.Brightness:
                    {
                        Brightness.ApplyBrightness(viewHandler.PlatformView, value / 100);
                        if (currentEditorAction! != null)
                        {
                            currentEditorAction.IsEffectApplied = (this.imageEditorInfo.ImageEdit.BrightnessValue != value) ? true : false;
                        }

                        this.imageEditorInfo.ImageEdit.BrightnessValue = value;
                        break;
                    }

                case ImageEffect.Contrast:
                    {
                        Contrast.ApplyContrast(viewHandler.PlatformView, value / 100);
                        if (currentEditorAction! != null)
                        {
                            currentEditorAction.IsEffectApplied = (this.imageEditorInfo.ImageEdit.ContrastValue != value) ? true : false;
                        }

                        this.imageEditorInfo.ImageEdit.ContrastValue = value;
                        break;
                    }

                case ImageEffect.Hue:
                    {
                        Hue.ApplyHue(viewHandler.PlatformView, (float)value);
                        if (currentEditorAction! != null)
                        {
                            currentEditorAction.IsEffectApplied = (this.imageEditorInfo.ImageEdit.HueValue != value) ? true : false;
                        }

                        this.imageEditorInfo.ImageEdit.HueValue = value;
                        break;
                    }

                case ImageEffect.Saturation:
                    {
                        Saturation.ApplySaturation(viewHandler.PlatformView, (float)value);
                        if (currentEditorAction! != null)
                        {
                            currentEditorAction.IsEffectApplied = (this.imageEditorInfo.ImageEdit!.SaturationValue != value) ? true : false;
                        }

                        this.imageEditorInfo.ImageEdit!.SaturationValue = value;
                        break;
                    }
            }

            if (!this.imageEditorInfo.IsSave)
            {
                return;
            }

            this.imageView.IsVisible = false;
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                UIKit.UIImage? image = viewHandler.GetImage();
                if (image == null)
                {
                    return;
                }

                var stream = new Core.Internals.ImageSaveHelper().GetImageStreamFromUIImage(image, format.ToString().ToLower());
                this.imageView.Source = ImageSource.FromStream(() => stream);
                await this.imageView.InvalidateMeasure();
                this.imageView.IsVisible = true;
                if (currentEditorAction! != null)
                {
                    this.imageEditorInfo.ActionsCache.UpdateEffectAction(currentEditorAction.Rect, currentEditorAction.StartPoint, currentEditorAction.EndPoint, currentEditorAction.BlurValue, currentEditorAction.BrightnessValue, currentEditorAction.ContrastValue, currentEditorAction.HueValue, currentEditorAction.SaturationValue);
                }
            }
        }

        /// <summary>
        /// Event to start the effect.
        /// </summary>
        internal async void StartEffect()
        {
            if (this.imageEditorInfo.ActionsCache.CropActionCache.IsCrop)
            {
                EditorAction action = this.imageEditorInfo.ActionsCache.CurrentEditorAction(true);
                bool isSaveCrop = (this.annotationsLayout!.IsEditing) && action.ActionState == ActionState.Crop;
                if (isSaveCrop)
                {
                    this.imageView.IsVisible = false;
                    string? cropRatio = this.imageEditorInfo.CropAspectRatio;
                    EditorAction currentEditorAction = this.imageEditorInfo.ActionsCache.CurrentEditorAction(true);
                    if (currentEditorAction != null)
                    {
                        if (currentEditorAction.AspectRatio <= 0)
                        {
                            double aspectRatio = this.annotationsLayout.CropView.Width / this.annotationsLayout.CropView.Height;
                            double customRatio = ((int)(aspectRatio * 10)) / 10.0;
                            if ((aspectRatio > 1.0 && customRatio == 1.0) || cropRatio == null)
                            {
                                aspectRatio = ((int)aspectRatio * 10.0) / 10.0;
                            }

                            currentEditorAction.AspectRatio = aspectRatio;
                            this.toolbarActions!.CurrentCropRatio = aspectRatio;
                        }

                        this.imageEditorInfo.CropAspectRatio = currentEditorAction.AspectRatio.ToString();
                    }

                    this.annotationsLayout.CanvasView!.InvalidateMeasure();
                    await Task.Delay(200);
                    this.imageView.IsVisible = true;
                    if (this.imageEditorInfo.ActionsCache!.CropActionCache.IsCrop && this.imageEditorInfo.IsModified && !this.imageEditorInfo.IsLassoEnabled && !this.imageEditorInfo.IsFreehandDrawing)
                    {
                        this.annotationsLayout!.CanvasView!.IsToolbarEnabled = true;
                    }

                    if (DeviceInfo.Platform != DevicePlatform.iOS)
                    {
                        this.annotationsLayout.CanvasView.InvalidateMeasure();
                    }
                }
                else
                {
                    this.annotationsLayout.CropView.IsVisible = true;
                    this.annotationsLayout.CropView.TouchIndex = 8;
                    if (DeviceInfo.Platform != DevicePlatform.iOS)
                    {
                        this.annotationsLayout.CanvasView.InvalidateMeasure();
                    }

                    this.imageEditorInfo!.ActionsCache.UpdateCropAction(this.annotationsLayout.CropView.CroppedAreaRect, new Rect(0, 0, this.imageView.DesiredSize.Width, this.imageView.DesiredSize.Height), this.annotationsLayout.CButtonsLayout.IsRotateViewClicked);
                }

                this.annotationsLayout!.IsEditing = (bool)!this.annotationsLayout!.IsEditing;
            }
            else
            {
                if (this.annotationsLayout != null)
                {
                    await this.annotationsLayout!.CanvasView!.InvalidateMeasure();
                }

                if (DeviceInfo.Platform != DevicePlatform.iOS)
                {
                    DeviceDisplay.Current.KeepScreenOn = true;
                }
            }
        }

        /// <summary>
        /// Event to end the effect.
        /// </summary>
        /// <param name="isSave">isSave.</param>
        internal async void EndEffect(bool isSave)
        {
            if (this.imageEditorInfo.ActionsCache!.CropActionCache.IsCrop || this.imageEditorInfo.ActionsCache.RotateActionCache > 0)
            {
                this.RemoveImageView();
                this.AddImageView(this.imageView.Source!);
            }

            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                var viewHandler = this.imageView.Handler as IImageViewHandler;
                if (viewHandler?.PlatformView is null)
                {
                    return;
                }

                var effect = this.imageEditorInfo!.ImageEdit.CurrentEffect;
                int colorCache = 0;
                if (isSave)
                {
                    switch (effect)
                    {
                        case ImageEffect.Brightness:
                            {
                                colorCache = this.imageEditorInfo.ActionsCache.BrightnessActionCache;
                                break;
                            }

                        case ImageEffect.Hue:
                            {
                                colorCache = this.imageEditorInfo.ActionsCache.HueActionCache;
                                break;
                            }

                        case ImageEffect.Saturation:
                            {
                                colorCache = this.imageEditorInfo.ActionsCache.SaturationActionCache;
                                break;
                            }

                        case ImageEffect.Contrast:
                            {
                                colorCache = this.imageEditorInfo.ActionsCache.ContrastActionCache;
                                break;
                            }
                    }
                }

                EditorAction action = this.imageEditorInfo!.ActionsCache!.CurrentEditorAction(true);
                if (action.IsEffectApplied && (this.toolbarActions.Brightness != colorCache || this.imageEditorInfo.ImageEdit.CurrentEffect.Equals(ImageEffect.Blur)))
                {
                    this.imageView.IsVisible = false;
                    this.imageEditorInfo.IsSave = true;
                    await this.annotationsLayout!.CanvasView!.InvalidateMeasure();
                    UIKit.UIImage? image = viewHandler.GetImage();
                    this.imageEditorInfo.IsSave = false;
                    if (image == null)
                    {
                        this.imageView.IsVisible = true;
                        return;
                    }

                    var stream = new Core.Internals.ImageSaveHelper().GetImageStreamFromUIImage(image, ((ImageFileType)this.imageEditorInfo!.ImageEdit.FileType).ToString().ToLower());
                    this.imageView.Source = ImageSource.FromStream(() => stream);
                    await Task.Delay(50);
                    this.imageView.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Function to add the shape.
        /// </summary>
        /// <param name="shapeType">shape type.</param>
        /// <param name="shapeSettings">shape settings.</param>
        /// <param name="cacheDetails">cache details.</param>
        internal void AddShape(AnnotationShape shapeType, ImageEditorShapeSettings shapeSettings, AnnotationCache? cacheDetails = null)
        {
            if (this.annotationsLayout != null)
            {
                this.annotationsLayout.AddAnnotation(shapeType, shapeSettings, cacheDetails!);
            }
        }

        /// <summary>
        /// Function to add the shape.
        /// </summary>
        /// <param name="customView">custom view.</param>
        /// <param name="annotationSettings">custom view.</param> 
        /// <param name="annotationCache">cache details.</param>
        internal void AddCustomView(View customView, ImageEditorAnnotationSettings annotationSettings, AnnotationCache? annotationCache = null)
        {
            if (this.annotationsLayout != null)
            {
                this.annotationsLayout.AddCustomView(customView, annotationSettings, annotationCache!);
            }
        }

        /// <summary>
        /// Function to delete the shape.
        /// </summary>
        /// <param name="isDelete">is delete.</param>
        /// <param name="shapeId">shape id.</param>
        /// <param name="editorAction">editor action instance.</param>
        internal void DeleteAnnotation(bool isDelete, object? shapeId = null, EditorAction? editorAction = null)
        {
            this.annotationsLayout!.DeleteAnnotation(isDelete, shapeId!, editorAction);
        }

        /// <summary>
        /// Function to clear the shapes.
        /// </summary>
        internal void ClearAnnotations()
        {
            this.annotationsLayout!.ClearAnnotations();
        }

        /// <summary>
        /// Function to clear the selection.
        /// </summary>
        internal void ClearSelection(bool isSaveEdit = false)
        {
            bool isToggleView = this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Horizontal || this.imageEditorInfo.ImageBounds.FlipDirection == ImageFlipDirection.Vertical;
            if (isToggleView)
            {
                this.annotationsLayout!.ToggleView();
            }

            this.annotationsLayout!.CanvasView!.IsSelected = isSaveEdit && this.imageEditorInfo.ActionsCache.CropActionCache.IsCrop;
            this.annotationsLayout.UpdatePathSelection(isToggleView);
            this.imageEditorInfo.ActionsCache.UpdateEditorAction(new Rect(), new(), new(), value: 2, mode: CurrentEditMode.NormalEdit);
            EditorAction currentEditorAction = this.imageEditorInfo.ActionsCache.CurrentEditorAction(true);
            if (this.imageEditorInfo.ActionsCache.CropActionCache.IsCrop && currentEditorAction.ActionState == ActionState.Crop && this.annotationsLayout.CropLayout.CropView.IsVisible && this.annotationsLayout.IsCroppingInitialized)
            {
                if (currentEditorAction.AspectRatio != null)
                {
                    if (currentEditorAction.AspectRatio <= 0)
                    {
                        double aspectRatio = this.annotationsLayout.CropView.Width / this.annotationsLayout.CropView.Height;
                        double customRatio = ((int)(aspectRatio * 10)) / 10.0;
                        if (aspectRatio > 1.0 && customRatio == 1.0)
                        {
                            aspectRatio = ((int)aspectRatio * 10.0) / 10.0;
                        }

                        currentEditorAction.AspectRatio = aspectRatio;
                        this.toolbarActions!.CurrentCropRatio = aspectRatio;
                    }

                    this.imageEditorInfo.CropAspectRatio = currentEditorAction.AspectRatio.ToString();
                }
            }

            if (!isSaveEdit)
            {
                this.annotationsLayout.IsEditing = false;
            }

            this.annotationsLayout.CanvasView.IsToolbarEnabled = true;
        }

        /// <summary>
        /// Event to reset the annotations.
        /// </summary>
        internal void ResetAnnotation()
        {
            if (this.imageEditorInfo.ActionsCache != null)
            {
                this.imageEditorInfo.ActionsCache!.ActionCollection.Clear();
                this.imageEditorInfo!.ActionsCache.Cache.Clear();
                this.toolbarActions!.HasUndo(false);
                this.toolbarActions.HasRedo(false);
                if (this.imageEditorInfo.ActionsCache.CropActionCache.IsCrop || this.imageEditorInfo.ActionsCache.RotateActionCache > 0)
                {
                    this.imageEditorInfo.ClearEditing();
                }

                this.annotationsLayout!.AnnotationCollection.Clear();
                this.annotationsLayout.CanvasView!.Children.Clear();
                this.annotationsLayout.CanvasView.Children.Add(this.annotationsLayout.SelectionView);
                this.annotationsLayout.CropView.IsVisible = false;
                if (this.annotationsLayout.CButtonsLayout.IsCropViewClicked && !this.annotationsLayout.CButtonsLayout.IsRotateViewClicked)
                {
                    this.annotationsLayout!.CButtonsLayout!.IsRotateViewClicked = true;
                    this.annotationsLayout.CButtonsLayout.DrawerType = CurrentToolbar.NormalEdit;
                    this.annotationsLayout.IsEditing = false;
                }

                this.annotationsLayout.CanvasView!.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Event to undo the editor action.
        /// </summary>
        /// <param name="editorAction">editor action.</param>
        /// <param name="isUndo">is undo.</param>
        internal void UndoRedoShape(EditorAction editorAction, bool isUndo)
        {
            this.annotationsLayout!.UndoRedoShape(editorAction, isUndo);
        }

        /// <summary>
        /// Event to undo the editor action.
        /// </summary>
        /// <param name="editorAction">editor action.</param>
        /// <param name="isUndo">is undo.</param>
        internal async void UndoRedoCrop(EditorAction editorAction, bool isUndo)
        {
            this.imageView.IsVisible = false;
            RemoveAnnotationLayout();
            double availableWidth = this.imageView.DesiredSize.Width, availableHeight = this.imageView.DesiredSize.Height;
            if (editorAction.Rect.Width != this.annotationsLayout.CropView.CroppedAreaRect.Width && editorAction.Rect.Height != this.annotationsLayout.CropView.CroppedAreaRect.Height && editorAction.Id != 0)
            {
                availableWidth = (editorAction.IsRotateApplied) ? this.imageView.DesiredSize.Height : this.imageView.DesiredSize.Width;
                availableHeight = (editorAction.IsRotateApplied) ? this.imageView.DesiredSize.Width : this.imageView.DesiredSize.Height;
            }

            this.annotationsLayout.CropView.CropViewWidth = availableWidth;
            this.annotationsLayout.CropView.CropViewHeight = availableHeight;
            this.annotationsLayout.CropView.CroppedAreaRect = editorAction.Rect;
            this.annotationsLayout.CropView.SetUndoRedoState();
            RemoveImageView();
            AddImageView(this.imageEditorInfo.ImageSource!);
            await Task.Delay(50);
            AddAnnotationLayout();
            this.annotationsLayout.CanvasView!.InvalidateMeasure();
        }

        /// <summary>
        /// Event to undo the editor action.
        /// </summary>
        /// <param name="editorAction">editor action.</param>
        /// <param name="isUndo">is undo.</param>
        internal async void UndoRedoSerialize(EditorAction editorAction, bool isUndo)
        {
            if (this.annotationsLayout!.IsEditing)
            {
                this.ResetView(false);
            }

            this.imageView.IsVisible = false;
            this.RemoveAnnotationLayout();
            this.RemoveImageView();
            double availableWidth = editorAction.ViewRect.Width;
            double availableHeight = editorAction.ViewRect.Height;
            if (!editorAction.IsRotateApplied)
            {
                availableWidth = this.imageView.DesiredSize.Width;
                availableHeight = this.imageView.DesiredSize.Height;
            }

            this.imageEditorInfo.ImageBounds = new Size(availableWidth, availableHeight);
            var imageSource = editorAction.Source;
            var bytes = editorAction.ImageSource;
            this.imageEditorInfo.ActionsCache.CurrentEditorAction(true);
            for (int actionsCacheCount = 0; actionsCacheCount <= this.imageEditorInfo.ActionsCache.MaxActionCacheCount; actionsCacheCount++)
            {
                this.imageEditorInfo.ActionsCache.ActionCacheValue = actionsCacheCount;
                var action = this.imageEditorInfo.ActionsCache.CurrentEditorAction(true);
                if (action.ImageSource is not null && action.ImageSource.SequenceEqual(bytes!))
                {
                    if ((!isUndo && action.Source.ToString() != imageSource.ToString()) || (actionsCacheCount == this.imageEditorInfo.ActionsCache.MaxActionCacheCount && action.Source.ToString() != imageSource.ToString()))
                    {
                        while (this.imageEditorInfo?.ActionsCache?.ActionCacheValue > -1)
                        {
                            if (this.imageEditorInfo.ActionsCache.EditorActionsCollection != null)
                            {
                                this.imageEditorInfo.ActionsCache.ActionCacheValue -= 1;
                                this.imageEditorInfo.ActionsCache.EditorActionsCollection.RemoveAt(this.imageEditorInfo.ActionsCache.ActionCollection.Count - 1);
                            }
                        }

                        break;
                    }

                    var viewWidth = action.ViewRect.Width;
                    var viewHeight = action.ViewRect.Height;
                    this.imageEditorInfo.ImageBounds = new Size(viewWidth, viewHeight);
                    this.imageView.WidthRequest = viewWidth;
                    this.imageView.HeightRequest = viewHeight;

                    if (action.IsEffectApplied)
                    {
                        imageSource = this.imageEditorInfo!.ImageSource!;
                        bytes = this.imageEditorInfo!.ImageBytes!;
                        EffectsSerialization((int)action.BlurValue, action.BrightnessValue / 100.0d, action.ContrastValue / 100.0d, (float)action.HueValue, (float)action.SaturationValue);
                    }
                    else
                    {
                        async Task<Stream?> ConvertImageSourceToBytes(ImageSource imagesrc)
                        {
                            var sourceStream = (imagesrc is StreamImageSource streamImageSource) ? await streamImageSource.Stream(new System.Threading.CancellationToken()) : null;
                            MemoryStream memoryStream = default!;
                            if (sourceStream != null)
                            {
                                memoryStream = new MemoryStream();
                                await sourceStream.CopyToAsync(memoryStream);
                                memoryStream.Position = 0;
                                return memoryStream;
                            }

                            return memoryStream;
                        }

                        using (var stream = action.Source.ToString() != imageSource.ToString() ? await ConvertImageSourceToBytes(action.Source) : null)
                        {
                            if (stream != null)
                            {
                                byte[]? imageBytes = default!;
                                using (MemoryStream memoryStream = new MemoryStream())
                                {
                                    await stream.CopyToAsync(memoryStream);
                                    imageBytes = memoryStream.ToArray();
                                }

                                this.imageView.Source = ImageSource.FromStream(() => new MemoryStream(imageBytes));
                                this.imageEditorInfo!.ImageSource = action.Source;
                                this.imageEditorInfo.ImageBytes = imageBytes;
                            }
                            else
                            {
                                this.imageView.Source = action.Source;
                                this.imageEditorInfo!.ImageSource = action.Source;
                                this.imageEditorInfo.ImageBytes = action.ImageSource;
                            }
                        }
                    }

                    if (action.IsCropApplied)
                    {
                        int index = actionsCacheCount - 2;
                        var cropActionCache = this.imageEditorInfo.ActionsCache.EditorActionsCollection![actionsCacheCount - 1];
                        while (index >= 0 && cropActionCache.ActionState is not ActionState.Crop)
                        {
                            cropActionCache = this.imageEditorInfo.ActionsCache!.EditorActionsCollection![index];
                            index--;
                        }

                        if (cropActionCache.ActionState == ActionState.Crop)
                        {
                            this.annotationsLayout.CropView.CroppedAreaRect = cropActionCache!.Rect;
                            this.imageEditorInfo.ActionsCache!.CropActionCache = cropActionCache;
                        }
                        else
                        {
                            this.annotationsLayout.CanvasView.IsSelected = false;
                            this.annotationsLayout.CropView.IsVisible = false;
                            this.annotationsLayout.CropView.Opacity = 0;
                            this.imageEditorInfo.ActionsCache!.CropActionCache = new();
                            this.imageEditorInfo.ActionsCache!.CropActionCache.Id = 0;
                            this.annotationsLayout.IsEditing = false;
                        }
                    }
                    else
                    {
                        if (!this.imageEditorInfo.ActionsCache.CropActionCache.IsCrop && this.annotationsLayout.CropView != null)
                        {
                            this.annotationsLayout.CanvasView.IsSelected = false;
                            this.annotationsLayout.CropView.IsVisible = false;
                            this.annotationsLayout.CropView.Opacity = 0;
                            this.annotationsLayout.IsEditing = false;
                        }
                    }

                    this.imageEditorInfo!.ImageBounds = new Size(viewWidth, viewHeight);
                    double originalRotate = action.Rotation - 90;
                    if (action.IsRotateApplied)
                    {
                        var canvasWidthRequest = (!isUndo) ? this.annotationsLayout.CanvasView.WidthRequest : this.annotationsLayout.AvailableSize.Height;
                        var canvasHeightRequest = (!isUndo) ? this.annotationsLayout.CanvasView.HeightRequest : this.annotationsLayout.AvailableSize.Width;
                        this.imageView.Width = canvasWidthRequest;
                        this.imageView.Height = canvasHeightRequest;
                        this.annotationsLayout!.AvailableSize = new Size(viewHeight, viewWidth);
                        int temp = (int)this.imageView.WidthRequest;
                        this.imageView.WidthRequest = this.imageView.HeightRequest;
                        this.imageView.HeightRequest = temp;
                        long proportionalViewWidth = (originalRotate >= 0 || action.IsMirrorApplied) ? (long)action.ViewRect.Width : (long)action.ViewRect.Height;
                        long proportionalViewHeight = (originalRotate >= 0 || action.IsMirrorApplied) ? (long)action.ViewRect.Height : (long)action.ViewRect.Width;
                        proportionalViewWidth *= (int)this.annotationsLayout.AvailableSize.Width / proportionalViewWidth;
                        proportionalViewHeight *= (int)this.annotationsLayout.AvailableSize.Height / proportionalViewHeight;
                        if (DeviceInfo.Platform == DevicePlatform.Android)
                        {
                            this.annotationsLayout.CanvasView.WidthRequest = originalRotate < 0 ? viewWidth : proportionalViewWidth;
                            this.annotationsLayout.CanvasView.HeightRequest = originalRotate < 0 ? viewHeight : proportionalViewHeight;
                        }

                        await Task.Delay(50);
                        this.imageView.Rotation = action.Rotation;
                        this.imageView.InvalidateMeasure();
                    }
                    else
                    {
                        var canvasWidthRequest = (!isUndo) ? this.annotationsLayout.CanvasView.WidthRequest : this.annotationsLayout.AvailableSize.Height;
                        var canvasHeightRequest = (!isUndo) ? this.annotationsLayout.CanvasView.HeightRequest : this.annotationsLayout.AvailableSize.Width;
                        this.imageView.Width = canvasWidthRequest;
                        this.imageView.Height = canvasHeightRequest;
                        this.annotationsLayout!.AvailableSize = new Size(viewHeight, viewWidth);
                        var canvasHeight = this.imageEditorInfo.DesiredSize.Height;
                        this.imageView.WidthRequest = this.imageEditorInfo.DesiredSize.Width;
                        this.imageView.HeightRequest = canvasHeight;
                        if (this.imageView.RotationY is 0)
                        {
                            this.imageView.RotationY = 180;
                        }
                        else
                        {
                            this.imageView.RotationX = 180;
                        }

                        await Task.Delay(50);
                        this.imageView.RotationY = 0;
                        this.imageView.RotationX = 0;
                        this.imageView.Rotation = 0;
                        this.imageView.InvalidateMeasure();
                    }

                    this.imageEditorInfo.ImageBounds = new Size(viewWidth, viewHeight);
                    this.imageView.WidthRequest = viewWidth;
                    this.imageView.HeightRequest = viewHeight;
                    if (action.IsFlipApplied)
                    {
                        var flipDirection = action.FlipDirection;
                        long proportionalViewWidth = (originalRotate >= 0 || action.IsMirrorApplied) ? (long)action.ViewRect.Width : (long)action.ViewRect.Height;
                        long proportionalViewHeight = (originalRotate >= 0 || action.IsMirrorApplied) ? (long)action.ViewRect.Height : (long)action.ViewRect.Width;
                        if (this.annotationsLayout.AvailableSize.Width == availableWidth && this.annotationsLayout.AvailableSize.Height == availableHeight)
                        {
                            if (flipDirection == ImageFlipDirection.Both)
                            {
                                this.FlipImage(ImageFlipDirection.Horizontal);
                                this.FlipImage(ImageFlipDirection.Vertical);
                            }
                            else
                            {
                                this.FlipImage(flipDirection);
                            }
                        }
                        else
                        {
                            var size = new Size(this.imageEditorInfo.DesiredSize.Width, this.imageEditorInfo.DesiredSize.Height);
                            proportionalViewWidth = (long)(action.ViewRect.Width > size.Width ? size.Width : action.ViewRect.Width);
                            proportionalViewHeight = (long)(action.ViewRect.Height > size.Height ? size.Height : action.ViewRect.Height);
                            this.annotationsLayout.AvailableSize = new Size(proportionalViewWidth, proportionalViewHeight);
                            proportionalViewWidth *= (int)(this.annotationsLayout.CanvasView.WidthRequest / proportionalViewWidth);
                            proportionalViewHeight *= (int)(this.annotationsLayout.CanvasView.HeightRequest / proportionalViewHeight);
                            if (flipDirection == ImageFlipDirection.Horizontal)
                            {
                                this.imageView.RotationX = 0;
                                this.imageView.RotationY = 180;
                            }
                            else if (flipDirection == ImageFlipDirection.Vertical)
                            {
                                this.imageView.RotationY = 0;
                                this.imageView.RotationX = 180;
                            }
                            else
                            {
                                this.imageView.RotationY = 180;
                                this.imageView.RotationX = 180;
                            }
                        }
                    }

                    this.annotationsLayout.CanvasView.IsToolbarEnabled = true;
                    this.imageEditorInfo.ActionsCache.CurrentEditorAction(true);
                    if (this.imageView.Source is not null)
                    {
                        AddImageView(this.imageView.Source!);
                    }

                    break;
                }
            }

            AddAnnotationLayout();
            if (this.imageEditorInfo.ActionsCache.CropActionCache.IsCrop || this.imageEditorInfo.ActionsCache.RotateActionCache > 0)
            {
                this.annotationsLayout.AnnotationCollection.Clear();
                this.annotationsLayout.ActionChildren.Clear();
                this.annotationsLayout.CanvasView.Children.Clear();
                this.annotationsLayout.CanvasView.Children.Add(this.annotationsLayout.SelectionView);
                this.annotationsLayout.CanvasView.Children.Add(this.annotationsLayout.CropView);
            }

            this.annotationsLayout.CanvasView.InvalidateMeasure();
            this.imageView.IsVisible = true;
        }

        /// <summary>
        /// Event to update available size.
        /// </summary>
        /// <param name="availableSize">availableSize.</param>
        internal void UpdateAvailableSize(Size availableSize)
        {
            this.annotationsLayout!.AvailableSize = availableSize;
        }

        /// <summary>
        /// Event to undo the editor action.
        /// </summary>
        /// <param name="editorAction">editor action.</param>
        /// <param name="isUndo">is undo.</param>
        internal async void UndoRedoEffect(EditorAction editorAction, bool isUndo)
        {
            RemoveAnnotationLayout();
            RemoveImageView();
            double availableWidth = editorAction.ViewRect.Width;
            double availableHeight = editorAction.ViewRect.Height;
            if (!editorAction.IsRotateApplied)
            {
                availableWidth = this.imageView.DesiredSize.Width;
                availableHeight = this.imageView.DesiredSize.Height;
            }

            var bytes = editorAction.ImageSource;
            var imageEffectSource = editorAction.ImageEffectSource;
            AddImageView(editorAction.Source);
#pragma warning disable CS8602
            ((this.imageView != null) ? this.imageView.Source : this.imageEditorInfo.ImageSource)?.Handler?.DisconnectHandler();
            if (imageEffectSource.Length > 0)
            {
                this.imageView!.Source = ImageSource.FromStream(() => new MemoryStream(imageEffectSource));
                this.imageEditorInfo.ImageBytes = imageEffectSource;
                await Task.Delay(100);
            }

#pragma warning restore CS8602
            var viewWidth = editorAction.ViewRect.Width;
            var viewHeight = editorAction.ViewRect.Height;
            var proportionalViewWidth = availableWidth;
            var proportionalViewHeight = availableHeight;
            double originalRotate = editorAction.Rotation - 90;
            var canvasWidthRequest = (!isUndo) ? this.annotationsLayout!.CanvasView!.WidthRequest : this.annotationsLayout.AvailableSize.Height;
            var canvasHeightRequest = (!isUndo) ? this.annotationsLayout.CanvasView.HeightRequest : this.annotationsLayout.AvailableSize.Width;
            proportionalViewWidth *= ((int)proportionalViewWidth / (int)viewWidth != 0) ? (int)proportionalViewWidth / (int)viewWidth : 1;
            proportionalViewHeight *= ((int)proportionalViewHeight / (int)viewHeight != 0) ? (int)proportionalViewHeight / (int)viewHeight : 1;
            
            this.imageView.Width = canvasWidthRequest;
            this.imageView.Height = canvasHeightRequest;
            if ((originalRotate >= 0 || editorAction.IsMirrorApplied) && DeviceInfo.Platform == DevicePlatform.Android)
            {
                this.imageView.WidthRequest = proportionalViewWidth;
                this.imageView.HeightRequest = proportionalViewHeight;
            }
            else
            {
                if (editorAction.IsRotateApplied)
                {
                    this.imageView.WidthRequest = this.imageView.Height;
                    this.imageView.HeightRequest = this.imageView.Width;
                }
                else
                {
                    this.imageView.WidthRequest = this.imageView.Width;
                    this.imageView.HeightRequest = this.imageView.Height;
                }
            }

            this.imageEditorInfo.ImageBounds = new Size(editorAction.ViewRect.Width, editorAction.ViewRect.Height);
            this.imageView.Rotation = (originalRotate >= 0 || editorAction.IsMirrorApplied) ? editorAction.Rotation : originalRotate;
            this.annotationsLayout.RotateAnnotations(this.imageView.Rotation);
            this.imageEditorInfo.ActionsCache.CurrentEditorAction(true);
            this.imageView.InvalidateMeasure();
            AddAnnotationLayout();
            this.annotationsLayout.CanvasView!.InvalidateMeasure();
        }

        /// <summary>
        /// Event to invalidate the canvas view to update the shapes.
        /// </summary>
        internal void InvalidateMeasureContent()
        {
            if (this.annotationsLayout != null)
            {
                this.annotationsLayout.InvalidateMeasureContent();
            }
        }

        /// <summary>
        /// Event to add the text.
        /// </summary>
        /// <param name="text">text.</param>
        /// <param name="textSettings">text settings.</param>
        /// <param name="annotationCache">annotationCache.</param>
        internal void AddText(string text, ImageEditorTextSettings textSettings, AnnotationCache? annotationCache = null)
        {
            if (this.annotationsLayout != null)
            {
                this.annotationsLayout.AddText(text, textSettings, annotationCache!);
            }
        }

        /// <summary>
        /// Event to update the z-index.
        /// </summary>
        /// <param name="isForward">is forward.</param>
        /// <param name="isOneStep">is one step.</param>
        /// <exception cref="Exception">Invalid annotation collection index.</exception>
        internal void UpdateZIndex(bool isForward, bool isOneStep)
        {
            try
            {
                var selectedAnnotationID = this.annotationsLayout!.SelectedAnnotationID;

                if (selectedAnnotationID is null)
                {
                    return;
                }

                var annotationIndex = this.annotationsLayout.AnnotationCollection.FindIndex(a => a.ID.Equals(selectedAnnotationID));

                if (isForward)
                {
                    if (annotationIndex == this.annotationsLayout.AnnotationCollection.Count - 1)
                    {
                        return;
                    }

                    var nextItem = this.annotationsLayout.AnnotationCollection[annotationIndex + 1];
                    var currentItem = this.annotationsLayout.AnnotationCollection[annotationIndex];
                    short nextIndex = nextItem.ZIndex;
                    short currentIndex = currentItem.ZIndex;
                    if (isOneStep)
                    {
                        short tempItem = nextItem.ZIndex;
                        nextItem.ZIndex = currentItem.ZIndex;
                        currentItem.ZIndex = tempItem;
                    }
                    else
                    {
                        for (int i = annotationIndex + 1; i < this.annotationsLayout.AnnotationCollection.Count; i++)
                        {
                            var curItem = this.annotationsLayout.AnnotationCollection[i];
                            curItem.ZIndex = currentIndex++;
                        }
                    }

                    this.annotationsLayout.UpdateZIndex(nextIndex, currentIndex, isForward);
                }
                else
                {
                    if (annotationIndex == 0)
                    {
                        return;
                    }

                    var previousItem = this.annotationsLayout.AnnotationCollection[annotationIndex - 1];
                    var currentItem = this.annotationsLayout.AnnotationCollection[annotationIndex];
                    short prevIndex = previousItem.ZIndex;
                    short currentIndex = currentItem.ZIndex;
                    if (isOneStep)
                    {
                        short tempItem = previousItem.ZIndex;
                        previousItem.ZIndex = currentItem.ZIndex;
                        currentItem.ZIndex = tempItem;
                    }
                    else
                    {
                        for (int i = annotationIndex - 1; i >= 0; i--)
                        {
                            var curItem = this.annotationsLayout.AnnotationCollection[i];
                            curItem.ZIndex = currentIndex--;
                        }
                    }

                    this.annotationsLayout.UpdateZIndex(currentIndex, prevIndex, isForward);
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Event to select the annotation.
        /// </summary>
        /// <param name="annotationID">selected annotation id.</param>
        internal void SelectAnnotation(object? annotationID)
        {
            if (this.annotationsLayout != null)
            {
                this.annotationsLayout.SelectAnnotation(annotationID);
            }
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Event to wire the image loaded event.
        /// </summary>
        private void WireImageLoadedEvent()
        {
            if (this.imageView != null)
            {
                this.imageView.ImageLoaded += this.OnImageLoaded!;
                this.SizeChanged += this.OnImageLayoutSizeChanged!;
            }
        }

        /// <summary>
        /// Opens the editor with the image source.
        /// </summary>
        /// <param name="imageSource">image source.</param>
#pragma warning disable CA1859 // Use concrete types when possible for improved performance
        private void AddImageView(ImageSource imageSource)
#pragma warning restore CA1859 // Use concrete types when possible for improved performance
        {
            bool heightExists = this.imageView != null && this.imageView.WidthRequest > 0;
            this.imageEditorInfo.ActionsCache!.ActionCollection.Clear();
            this.imageView = new Core.Internals.ImageViewExt()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Source = imageSource,
                WidthRequest = (heightExists || (this.imageEditorInfo.DesiredSize.Width == -1)) ? this.imageEditorInfo.ImageBounds.Width : UIKit.UIScreen.MainScreen.Bounds.Width,
                HeightRequest = (heightExists || (this.imageEditorInfo.DesiredSize.Height == -1)) ? this.imageEditorInfo.ImageBounds.Height : UIKit.UIScreen.MainScreen.Bounds.Height
            };

            this.WireImageLoadedEvent();
            this.Add(this.imageView);
        }

        /// <summary>
        /// Event to connect the handler once image loaded.
        /// </summary>
        /// <param name="sender">sender instance.</param>
        /// <param name="e">event arguments.</param>
        private void OnImageLoaded(object sender, EventArgs e)
        {
            this.imageView.ImageLoaded -= this.OnImageLoaded!;
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                this.imageEditorInfo!.ActionsCache!.ActionCollection.Clear();
            }
            else
            {
                this.UpdateImageSoure(this.imageEditorInfo.ImageSource!);
                this.imageEditorInfo.IsModified = true;
            }
        }
        
        /// <summary>
        /// Event to animate the flip effect.
        /// </summary>
        /// <param name="flipDirection">flip direction.</param>
        private void FlipAnimation(ImageFlipDirection flipDirection)
        {
            Task<bool> flipTask;
            if (flipDirection == ImageFlipDirection.Horizontal)
            {
                this.imageView.AnchorY = 0.5;
                flipTask = this.imageView.RotateYTo(180, 200, Easing.Linear);
            }
            else
            {
                this.imageView.AnchorX = 0.5;
                flipTask = this.imageView.RotateXTo(180, 200, Easing.Linear);
            }

            flipTask.ContinueWith(
                task =>
                {
                    this.imageView.Rotation = 0;
                    this.imageView.RotationX = 0;
                    this.imageView.RotationY = 0;
                },
                TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Event to connect the handler once image source changes.
        /// </summary>
        /// <param name="imageSource">source.</param>
        private void UpdateImageSoure(ImageSource imageSource)
        {
            if (this.imageView.Source is FileImageSource)
            {
                var file = this.imageView.Source as FileImageSource;
                var fileName = file!.File;
                int index = fileName.IndexOf('.');
                if (index != -1)
                {
                    var extension = fileName.Substring(index, fileName.Length - index);
                    if (Core.Internals.ImageSaveHelper.GetFileFormat(extension) == ImageFileType.Heic)
                    {
                        this.imageEditorInfo!.ActionsCache!.ActionCollection.Clear();
                        this.imageEditorInfo.ActionsCache.Cache.Clear();
                        bool isPlatformView = this.imageView.Handler is IImageViewHandler;
                        if (isPlatformView)
                        {                            
                            var imageHandler = this.imageView.Handler as IImageViewHandler;
                            UIKit.UIImage? image = imageHandler!.GetImage();
                            if (image == null)
                            {
                                return;
                            }
                            
                            var bytes = new Core.Internals.ImageSaveHelper().GetImageStreamFromUIImage(image!, this.imageEditorInfo.ImageFileType!.Value.ToString().ToLower()).ConvertStreamToByteArray();

                            this.imageView.Source = ImageSource.FromStream(() => new MemoryStream(bytes));
                            this.imageEditorInfo.ImageBytes = bytes;
                        }
                    }
                }
            }
            else
            {
                var imagesrc = this.imageEditorInfo!.ImageSource as StreamImageSource;
                var sourceStream = imagesrc?.Stream(new System.Threading.CancellationToken()).Result;
                byte[]? bytes = default!;
                if (sourceStream != null)
                {
                    using MemoryStream memoryStream = new();
                    memoryStream.Position = 0;
                    sourceStream.CopyTo(memoryStream);
                    bytes = memoryStream.ToArray();
                }
                
                this.imageView.Source = ImageSource.FromStream(() => new MemoryStream(((bytes is not null && bytes.Length > 0) ? bytes : this.imageEditorInfo.ImageBytes)!));
            }

            this.imageView.InvalidateMeasure();
        }

        /// <summary>
        /// Event to change the canvas size on layout size changed.
        /// </summary>
        /// <param name="sender">sender instance.</param>
        /// <param name="e">event arguments.</param>
        private void OnImageLayoutSizeChanged(object sender, EventArgs e)
        {
            if (this.annotationsLayout != null && this.Width > 0 && this.Height > 0)
            {
                this.annotationsLayout.CanvasView!.WidthRequest = this.Width + Elevation;
                this.annotationsLayout.CanvasView.HeightRequest = this.Height + Elevation;
            }
        }

        /// <summary>
        /// Remove annotation layout.
        /// </summary>
        private void RemoveAnnotationLayout()
        {
            if (this.annotationsLayout != null)
            {
                this.Remove(this.annotationsLayout);
                this.toolbarActions.IsLassoEnabled = false;
                this.annotationsLayout.Dispose();
            }
        }

        /// <summary>
        /// Remove image view layout.
        /// </summary>
        private void RemoveImageView()
        {
            if (this.imageView != null)
            {
                this.imageView.Source?.Handler?.DisconnectHandler();
                this.imageView.ImageLoaded -= this.OnImageLoaded!;
                this.Remove(this.imageView);
                this.imageView = default!;
            }
        }
       
        /// <summary>
        /// Update image view layout.
        /// </summary>
        private void UpdateImageView()
        {
            this.imageEditorInfo.IsModified = false;
            this.RemoveAnnotationLayout();
            this.RemoveImageView();
            this.AddImageView(this.imageEditorInfo.ImageSource!);
            this.annotationsLayout = default!;
            this.imageEditorInfo.ClearEditing();
            
            if (this.annotationsLayout != null && (this.imageEditorInfo.ActionsCache!.CropActionCache.IsCrop || this.imageEditorInfo.ActionsCache.RotateActionCache > 0))
            {
                this.annotationsLayout.CanvasView!.Children.Clear();
                this.annotationsLayout.CanvasView.Children.Add(this.annotationsLayout.SelectionView);
                this.annotationsLayout.CanvasView.Children.Add(this.annotationsLayout.CropView);
            }
            
            this.imageEditorInfo.ImageBounds = default!;
#if IOS
            if (!this.imageEditorInfo!.IsSave)
            {
                this.BackgroundColor = Microsoft.Maui.Graphics.Color.FromArgb("#000001");
            }
#endif
        }

        /// <summary>
        /// Add annotations in the layout.
        /// </summary>
        private void AddAnnotationLayout()
        {
            if (this.annotationsLayout == null)
            {
                UpdateImageView();
                this.annotationsLayout = new AnnotationsLayout(this.imageEditorInfo, this.toolbarActions!);
                this.Add(this.annotationsLayout);
            }
        }

        #endregion Private Methods
    }

    internal class SavePopup : Microsoft.Maui.Controls.Border
    {
        #region Private Fields

        /// <summary>
        /// Holds the save popup layout.
        /// </summary>
        private Microsoft.Maui.Controls.Grid savePopupLayout;

        /// <summary>
        /// Holds the save label.
        /// </summary>
        private Microsoft.Maui.Controls.Label saveLabel;

        /// <summary>
        /// Holds the cancel icon view.
        /// </summary>
        private Syncfusion.Maui.Core.SfIconView cancelIconView;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SavePopup"/> class.
        /// </summary>
        public SavePopup()
        {
            this.SetPopupProperties();
        }

        #endregion

        #region Internal properties

        /// <summary>
        /// Identifies the background color of save popup.
        /// </summary>
        internal static readonly BindableProperty PopupBackgroundProperty = BindableProperty.Create(
            nameof(PopupBackground),
            typeof(Color),
            typeof(SavePopup),
            Color.FromArgb("#302E2E"),
            propertyChanged: OnBackgroundChanged);

        /// <summary>
        /// Identifies the color of popup text color.
        /// </summary>
        internal static readonly BindableProperty PopupTextColorProperty = BindableProperty.Create(
            nameof(PopupTextColor),
            typeof(Color),
            typeof(SavePopup),
            Color.FromArgb("#FFFFFF"),
            propertyChanged: OnTextColorChanged);

        /// <summary>
        /// Sets the color of popup background.
        /// </summary>
        internal Color PopupBackground
        {
            set
            {
                this.SetValue(PopupBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Sets the color of popup text color.
        /// </summary>
        internal Color PopupTextColor
        {
            set
            {
                this.SetValue(PopupTextColorProperty, value);
            }
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Shows the popup.
        /// </summary>
        internal void ShowPopup()
        {
            this.UpdateOpacity(1);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Triggers when background property is changed.
        /// </summary>
        /// <param name="bindable">bindable object.</param>
        /// <param name="oldValue">old background type.</param>
        /// <param name="newValue">new background type.</param>
        private static void OnBackgroundChanged(BindableObject bindable, object oldValue, object newValue)
        {
            SavePopup popup = bindable as SavePopup;
            if (popup.savePopupLayout is not null)
            {
                popup.savePopupLayout.BackgroundColor = (Color)newValue;
            }
        }

        /// <summary>
        /// Triggers when text color property is changed.
        /// </summary>
        /// <param name="bindable">bindable object.</param>
        /// <param name="oldValue">old text color.</param>
        /// <param name="newValue">new text color.</param>
        private static void OnTextColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            SavePopup popup = bindable as SavePopup;
            if (popup.saveLabel is not null)
            {
                popup.saveLabel.TextColor = (Color)newValue;
            }
        }

        /// <summary>
        /// Initialize save popup layout.
        /// </summary>
        private void InitializePopupLayout()
        {
            var mainGrid = new Microsoft.Maui.Controls.Grid
            {
                Margin = new Thickness(12, 0, 12, 0),
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto),
                },

                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(25),
                }
            };
            this.savePopupLayout = mainGrid;
            this.Stroke = (Color)Application.Current.Resources["Secondary"];
            this.InitializeSaveLabel();
            this.InitializeCancelIcon();
        }

        /// <summary>
        /// Initialize save label layout.
        /// </summary>
        private void InitializeSaveLabel()
        {            
            this.saveLabel = new Microsoft.Maui.Controls.Label
            {
                Text = "Image Saved to Downloads folder",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 5, 0),
                TextColor = SavePopup.PopupTextColorProperty.DefaultValue as Color,
                FontSize = 11,
            };

            this.saveLabel.SetDynamicResource(Microsoft.Maui.Controls.Label.TextColorProperty, "Text8Color");
            this.savePopupLayout.SetColumn(this.saveLabel, 0);
            this.savePopupLayout.Children.Add(this.saveLabel);
        }

        /// <summary>
        /// Initialize cancel icon layout.
        /// </summary>
        private void InitializeCancelIcon()
        {
            this.cancelIconView = new Syncfusion.Maui.Core.SfIconView()
            {
                IconName = "Cancel",
                HeightRequest = 12,
                WidthRequest = 12,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 12,
            };
            this.cancelIconView.SetDynamicResource(Syncfusion.Maui.Core.SfIconView.BackgroundProperty, "Background3");
            var cancelIconTapped = new Microsoft.Maui.Controls.TapGestureRecognizer();
            cancelIconTapped.Tapped += (s, e) =>
            {
                this.OnCancelIconClicked("cancel");
            };
            this.cancelIconView.GestureRecognizers.Add(cancelIconTapped);
            this.savePopupLayout.SetColumn(this.cancelIconView, 1);
            this.savePopupLayout.Children.Add(this.cancelIconView);
            this.Content = this.savePopupLayout;
        }

        /// <summary>
        /// Initialize save popup layout properties.
        /// </summary>
        private void SetPopupProperties()
        {
            this.HeightRequest = 30;
            this.WidthRequest = 280;
            this.Opacity = 0;
            this.Padding = 0;
            this.HorizontalOptions = LayoutOptions.Center;
            this.VerticalOptions = LayoutOptions.End;
            this.StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle()
            {
                CornerRadius = new CornerRadius(15)
            };
            this.InitializePopupLayout();
            this.SetDynamicResources();
        }

        /// <summary>
        /// Action for close grid once cancel icon is clicked.
        /// </summary>
        /// <param name="obj">cancel string.</param>
        private void OnCancelIconClicked(string obj)
        {
            this.HidePopupAsync();
        }

        /// <summary>
        /// Hide the popup async.
        /// </summary>
        private async void HidePopupAsync()
        {
            await Task.Delay(250);
            this.HidePopup();
        }

        /// <summary>
        /// Hide the popup by set opacity.
        /// </summary>
        private void HidePopup()
        {
            this.UpdateOpacity(0);
        }

        /// <summary>
        /// Action to update value on animation.
        /// </summary>
        /// <param name="value">double value.</param>
        private void UpdateOpacity(double value)
        {
            RotateAnimation.Animate(this.Opacity, value, (value) =>
            {
                this.Opacity = value;
            },
                length: 300,
                finished: (value, isCompleted) =>
                {
                    this.AbortAnimation(value, isCompleted);
                });
        }

        /// <summary>
        /// Stop animation and set dynamic value.
        /// </summary>
        /// <param name="value">double value.</param>
        /// <param name="isCompleted">completed value.</param>
        private void AbortAnimation(double value, bool isCompleted)
        {
            this.Animate("indicator-opacity", (v) => this.Opacity = v, 0, value, finished: (v, s) => this.Opacity = value);
        }       
        
        /// <summary>
        /// Set dynamic color values.
        /// </summary>
        private void SetDynamicResources()
        {
            this.SetDynamicResource(Microsoft.Maui.Controls.Border.BackgroundColorProperty, "Secondary");
        }
        #endregion
    }
}
