using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using Syncfusion.Maui.Core.Internals;
using Font = Microsoft.Maui.Graphics.Font;
using Rect = Microsoft.Maui.Graphics.Rect;
using Size = Microsoft.Maui.Graphics.Size;
namespace Syncfusion.Maui.ImageEditor
{
#region ImageEditLayout
    /// <summary>
    /// Represents the layout that hosts the edited image with touch-based and text-based annotations.
    /// </summary>
    internal partial class ImageEditLayout : ImageEditorLayoutBase, IToolbarActions
    {
        #region Fields

        private IImageEditor? imageEditorInfo;

        private ImageLayout imageLayout;

        private Stack<EditorAction> undoStack;

        private Stack<EditorAction> redoStack;

        private bool isAnimationRunning;

        private CropLayer? cropingPanel;

        private ImageFileType imageEditorFormat;

        private SfInteractiveScrollView scrollView;

        private ToolbarAction? currentAction;

        private SavePopup? saveToolbarItem;

        private double contentHorizontalAlignmentProportion;

        private double contentVerticalAlignmentProportion;

        private double startZoomFactorX = 1;

        private double startZoomFactorY = 1;

        #endregion

        #region Constructor

        internal ImageEditLayout(IImageEditor imageEditor)
        {
            this.imageEditorInfo = imageEditor;
            this.undoStack = imageEditor.ActionsCache.ActionCollection;
            this.redoStack = imageEditor.ActionsCache.Cache;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether HasUnsavedDrawnAnnotations.
        /// </summary>
        public bool HasUnsavedDrawnAnnotations { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether HasUnsavedEdits. 
        /// </summary>
        public bool HasUnsavedEdits { get; set; }

        #endregion
        #region Interface implementation

        ImageSource? IToolbarActions.Source => imageEditorInfo?.ImageSource;

        ImageFileType IToolbarActions.ImageFileType => imageEditorInfo?.ImageFileType ?? ImageFileType.Jpeg;

        void IToolbarActions.ZoomTo(double zoomFactor)
        {
            this.imageLayout.BeginUpdate();
            this.ZoomTo(zoomFactor);
            this.imageLayout.EndUpdate();
        }

        void IToolbarActions.EnableOrDisableZoom(bool isEnabled)
        {
            this.scrollView.ZoomMode = isEnabled ? ZoomMode.Enabled : ZoomMode.Disabled;
        }

        void IToolbarActions.SetMaximumZoomLevel(double maximumZoomLevel)
        {
            this.scrollView.MaxZoomFactor = maximumZoomLevel;
        }

        void IToolbarActions.FlipImage(ImageFlipDirection? direction)
        {
            if (direction != null)
                this.FlipView(direction.Value);
        }

        void IToolbarActions.RotateImage()
        {
            if (this.currentAction != ToolbarAction.Rotate)
            {
                this.RotateView(90);
                this.PushUndoStack(ActionState.Rotate, 90);
            }
        }

        void IToolbarActions.Undo()
        {
            this.UndoAction();
        }

        void IToolbarActions.StartEffect()
        {
            this.UpdateImageZoom(this.scrollView.ZoomFactor);
        }

        void IToolbarActions.Redo()
        {
            this.RedoAction();
        }

        /// <summary>
        /// Serializes the edited image into the provided stream.
        /// </summary>
        /// <param name="stream">The stream to which the image is serialized.</param>
        void IToolbarActions.Serialize(Stream stream)
        {
            imageEditorInfo?.SaveAsEditedSource(stream, this.imageEditorFormat);
        }

        /// <summary>
        /// Loads a serialized edited image from a stream.
        /// </summary>
        /// <param name="stream">The stream from which the edited image is loaded.</param>
        void IToolbarActions.Deserialize(Stream stream)
        {
            this.EditedSource = imageEditorInfo?.GetStreamSource(stream);
        }

        /// <summary>
        /// Reset the image editor.
        /// </summary>
        /// <param name="isSourceReset">Whether the current source changed.</param>
        void IToolbarActions.Reset(bool isSourceReset)
        {

            this.ResetView(isSourceReset);
        }

        async void IToolbarActions.ShowImagePicker()
        {
            CancelEventArgs args = new CancelEventArgs();
            imageEditorInfo?.RaiseImageEditorPickingEvent(args);
            if (!args.Cancel)
            {
                FileResult? result = default;
                if (imageEditorInfo!.GetPickerFile == null)
                {
                    PickOptions options = new PickOptions()
                    {
                        FileTypes = (((IToolbarActions)this).ImageFileType == ImageFileType.Jpeg ? FilePickerFileType.Jpeg :
                            ((IToolbarActions)this).ImageFileType == ImageFileType.Png ? FilePickerFileType.Png : null)
                    };
                    result = await FilePicker.Default.PickAsync(options);
                }
                else
                {
                    ImageSource source = await imageEditorInfo.GetPickerFile();
                    var streamSource = source as StreamImageSource;
                    var fileSource = source as FileImageSource;
                    if (streamSource != null)
                    {
                        result = new FileResult(await GetImageStreamSource(streamSource));
                    }
                    else if (fileSource != null)
                        result = new FileResult(fileSource.File);
                }

                if (result is not null)
                {
                    SetEditedSource(result);
                }
            }
        }

        void IToolbarActions.AddShape(AnnotationShape shapeType, ImageEditorShapeSettings shapeSettings)
        {
            ImageEditLayoutHelper? helper = this.imageLayout;
            if (helper is not null)
            {
                helper.AddShape(shapeType, shapeSettings);
            }
        }

        void IToolbarActions.AddCustomView(View customView, ImageEditorAnnotationSettings annotationSettings)
        {
            ImageEditLayoutHelper? helper = this.imageLayout;
            if (helper is not null)
            {
                helper.AddCustomView(customView, annotationSettings);
            }
        }

        void IToolbarActions.ClearAnnotations()
        {
            ImageEditLayoutHelper? helper = this.imageLayout;
            if (helper is not null)
            {
                helper.ClearAnnotations();
            }
        }

        void IToolbarActions.DeleteAnnotaion()
        {
            ImageEditLayoutHelper? helper = this.imageLayout;
            if (helper is not null)
            {
                helper.DeleteAnnotation();
            }
        }

        void IToolbarActions.Crop(ImageCropType? cropType, Rect? cropRect, Point? cropRatio, bool isEllipse)
        {
            this.InitializeCrop(ref cropType, ref cropRect, cropRatio, isEllipse);
        }

        void IToolbarActions.SaveEdit()
        {
            if (imageEditorInfo is not null && currentAction == ToolbarAction.Crop)
            {
                SaveCrop();
                this.RemoveCropView();
            }
        }

        void IToolbarActions.CancelEdit()
        {
            if (currentAction == ToolbarAction.Crop)
            {
                imageLayout.RestoreRenderSize();
                this.RemoveCropView();
            }
        }

        void IToolbarActions.PushUndoStack(EditorAction editorAction, bool fromRedo)
        {
            if (editorAction is not null)
            {
                if (!fromRedo)
                    redoStack.Clear();
                if ((undoStack.Count > 0 && undoStack.Peek() != editorAction) || undoStack.Count == 0)
                {
                    undoStack.Push(editorAction);
                    this.EnableUndoRedo();
                }
            }
        }

        void IToolbarActions.ApplyEffect(ImageEffect editorEffects, double? value)
        {
            imageEditorInfo!.ApplyImageEffect(editorEffects, value ?? 0, imageEditorFormat);
        }

        void IToolbarActions.AddText(string text, ImageEditorTextSettings textSettings)
        {
            ImageEditLayoutHelper? helper = this.imageLayout;
            if (helper is not null)
            {
                helper.AddText(text, textSettings);
            }
        }

        void IToolbarActions.UpdateImageSizeChange()
        {
            imageEditorInfo?.UpdateSourceSize(this.imageLayout.Bounds.Size);
        }

        void IToolbarActions.ClearSelection()
        {
            ((ImageEditLayoutHelper?)this.imageLayout)?.ClearSelection();
        }

        void IToolbarActions.UpdateShapeSettings(IAnnotationView selectedShape, ImageEditorAnnotationSettings annotationSettings)
        {
            this.UpdateSelectedAnnotation(selectedShape, annotationSettings);
        }

        void IToolbarActions.ShowSavePopup()
        {
            this.saveToolbarItem?.ShowPopup();
        }

        void IToolbarActions.InvalidateImageLayout()
        {
            this.imageLayout.InvalidateDrawable();
        }

        void IToolbarActions.UpdateZIndex(bool isForward, bool isOneStep)
        {
            if (isForward)
            {
                if (isOneStep)
                    ((ImageEditLayoutHelper?)this.imageLayout)?.SendForwardBackward(false);
                else
                    ((ImageEditLayoutHelper?)this.imageLayout)?.SendToFront();
            }
            else
            {
                if (isOneStep)
                    ((ImageEditLayoutHelper?)this.imageLayout)?.SendForwardBackward(true);
                else
                    ((ImageEditLayoutHelper?)this.imageLayout)?.SendToBack();
            }
        }

        void IToolbarActions.SelectAnnotation(object annotationID)
        {
            ((ImageEditLayoutHelper?)this.imageLayout)?.SelectAnnotation(annotationID);
        }

        #endregion

        #region Methods
        internal void ZoomTo(double zoomFactor)
        {
            if (((IToolbarActions)this).ImageFileType == ImageFileType.Gif)
                this.scrollView.ZoomMode = ZoomMode.Enabled;
            UpdateImageZoom(zoomFactor);

        }

        protected override void OnHandlerChanged()
        {
            base.OnHandlerChanged();
#if ANDROID || IOS || MACCATALYST || WINUI
            this.imageEditorFormat = ((IToolbarActions)this).ImageFileType == ImageFileType.Gif ? ImageFileType.Png : ((IToolbarActions)this).ImageFileType;
#else
            this.imageEditorFormat = ((IToolbarActions)this).ImageFileType;
#endif
            if (((IToolbarActions)this).Source is not null)
            {
                this.InitializeScrollView();
                this.InitializeImageLayout();
                this.scrollView.Content = this.imageLayout;
                if (!this.Children.Contains(this.scrollView))
                    this.Children.Add(this.scrollView);
            }
        }

        private void UpdateImageZoom(double zoomFactor)
        {
            double thresholdValue = 1.0;
            double thresholdFactor = Math.Abs(1 - zoomFactor);
            var scrollOffset = this.scrollView.ScrollOffset;
            bool isContentSmaller = this.imageLayout.Width < (scrollOffset.Width + this.scrollView.Bounds.Width) || this.imageLayout.Height < (scrollOffset.Height + this.scrollView.Bounds.Height);
            bool isContentVisible = !isContentSmaller || (this.imageLayout.X >= 0 && this.imageLayout.Y >= 0 &&
                this.imageLayout.Width + this.imageLayout.X <= this.scrollView.Width && this.imageLayout.Height + this.imageLayout.Y <= this.scrollView.Height);

            double lastZoomFactor = this.scrollView.ZoomFactor;
            if (this.imageLayout.Source != null)
            {
                bool hasZoom = ((thresholdValue - thresholdFactor) > 0 &&
                                     isContentVisible && !isAnimationRunning &&
                                     !imageEditorInfo!.IsAnnotationSelected);
                double x, y;
                y = lastZoomFactor != 1 ? (imageLayout.Height * ((scrollOffset.Height + this.scrollView.Height / 2) / imageLayout.Height)) : 0;
                x = lastZoomFactor != 1 ? (imageLayout.Width * ((scrollOffset.Width + this.scrollView.Width / 2) / imageLayout.Width)) : 0;
                if (!hasZoom && lastZoomFactor > zoomFactor)
                {
                    x = 0;
                    y = 0;
                }
                var point = new Point(x, y);
                scrollView.ZoomTo(zoomFactor, 200, point);
            }
            else
            {
                scrollView.ZoomTo(zoomFactor, 200, new Point(0, 0));
            }
        }

        private void WireScrollViewEvents()
        {
            scrollView.ZoomStarted -= OnScrollViewZoomStarted;
            scrollView.ZoomChanged -= OnScrollViewZoomChanged;
            scrollView.ZoomEnded -= OnScrollViewZoomEnded;
            scrollView.ScrolledEvent -= ScrollView_ScrolledEvent;
            scrollView.ZoomStarted += OnScrollViewZoomStarted;
            scrollView.ZoomChanged += OnScrollViewZoomChanged;
            scrollView.ZoomEnded += OnScrollViewZoomEnded;
            scrollView.ScrolledEvent += ScrollView_ScrolledEvent;
        }

        private void OnScrollViewSizeChanged(object sender, EventArgs e)
        {
            ResetZoom();
        }

        private void ResetZoom()
        {
            if (this.currentAction != ToolbarAction.Crop)
            {
                this.scrollView.ResetZoom();
            }
        }

        private void OnScrollViewZoomStarted(object sender, ZoomEventArgs e)
        {
            startZoomFactorX = e.CurrentFocusX;
            startZoomFactorY = e.CurrentFocusY;
            contentHorizontalAlignmentProportion =
                (startZoomFactorX + scrollView.ScrollOffset.Width) / (imageLayout.Width * scrollView.ZoomFactor);
            contentVerticalAlignmentProportion =
                (startZoomFactorY + scrollView.ScrollOffset.Height) / (imageLayout.Height * scrollView.ZoomFactor);
        }

        private void OnScrollViewZoomChanged(object sender, ZoomEventArgs e)
        {
            double newZoomFactor = e.NewZoomFactor;
            imageLayout.UpdateImageZoomFactor(newZoomFactor);
            Size scrollableArea = new(imageLayout.Width * newZoomFactor, imageLayout.Height * newZoomFactor);
            UpdateContentSize(scrollableArea);
            scrollViewCore.AdjustScrolling(
                scrollableArea,
                scrollView.ContentSize,
                scrollView.Bounds.Size,
                scrollView.Padding,
                contentHorizontalAlignmentProportion,
                contentVerticalAlignmentProportion,
                startZoomFactorX,
                startZoomFactorY,
                scrollView.ScrollMode,
                false);
        }

        private async void OnScrollViewZoomEnded(object sender, ZoomEventArgs e)
        {
            if (scrollView.ShouldResetZoom)
            {
                isAnimationRunning = true;
                await imageLayout.ResetZoom();
                scrollViewCore.SetUpContent(scrollView.ContentSize, scrollView.Bounds.Size, scrollView.Padding);
                isAnimationRunning = false;
            }
        }

        private void UpdateContentSize(Size contentSize)
        {
            contentSize.Width += scrollView.Padding.HorizontalThickness;
            contentSize.Height += scrollView.Padding.VerticalThickness;
            scrollView.ContentSize = contentSize;
        }

        private void UndoAction()
        {
            if (undoStack.Count > 0)
            {
                EditorAction undo = undoStack.Pop();
                if (undo.ActionState is ActionState.Crop or ActionState.Effect)
                {
                    imageLayout.BeginUpdate();
                    (imageLayout.EditedSource, undo.Source) = (undo.Source, imageLayout.EditedSource);
                    if (imageEditorInfo!.IsCircularCrop)
                    {
                        imageLayout.PixelSize = imageEditorInfo.ImageCropRect.Size;
                    }
                    imageLayout.EndUpdate();
                }
                else if (undo.ActionState == ActionState.Flip)
                {
                    this.UndoRedoFlip(undo);
                }
                else if (undo.ActionState == ActionState.Rotate)
                {
                    this.RotateView(-undo.Rotation);
                }
                else if (undo.ActionState == ActionState.Annotations)
                {
                    imageLayout.UndoRedoShape(undo, true);
                }

                this.PushRedoStack(undo);
            }
        }

        private void RedoAction()
        {
            if (redoStack.Count > 0)
            {
                EditorAction redoState = redoStack.Pop();
                if (redoState.ActionState is ActionState.Crop or ActionState.Effect)
                {
                    imageLayout.BeginUpdate();
                    (imageLayout.EditedSource, redoState.Source) = (redoState.Source, imageLayout.EditedSource);
                    if (imageEditorInfo!.IsCircularCrop)
                    {
                        imageLayout.PixelSize = imageEditorInfo.ImageCropRect.Size;
                    }
                    imageLayout.EndUpdate();
                }
                else if (redoState.ActionState == ActionState.Flip)
                {
                    this.UndoRedoFlip(redoState);
                }
                else if (redoState.ActionState == ActionState.Rotate)
                {
                    this.RotateView(redoState.Rotation);
                }
                else if (redoState.ActionState == ActionState.Annotations)
                {
                    imageLayout.UndoRedoShape(redoState, false);
                }

                undoStack.Push(redoState);
                this.EnableUndoRedo();
            }
        }

        private void EnableUndoRedo()
        {
            this.HasUnsavedEdits = true;
            if (undoStack.Count > 0)
            {
                if (undoStack.Peek().ActionState == ActionState.Annotations)
                    this.HasUnsavedDrawnAnnotations = true;
            }

            imageEditorInfo?.SetUndoRedo(undoStack.Count > 0, redoStack.Count > 0);
        }

        private void ResetView(Boolean isSourceChange)
        {
            scrollView.ZoomFactor = 1;
            imageLayout.Reset();
            if (this.imageEditorFormat == ImageFileType.Gif && !isSourceChange)
            {
                imageEditorInfo?.SetUndoRedo(false, false);
                undoStack.Clear();
            }
            else if (this.imageEditorFormat != ImageFileType.Gif)
            {
                imageEditorInfo?.SetUndoRedo(false, false);
                undoStack.Clear();
            }
            redoStack.Clear();
            undoStack.Clear();
        }

        private void RotateView(double rotation)
        {
            imageLayout.UpdateImageRotation(rotation);
        }

        private void FlipView(ImageFlipDirection direction)
        {
            if (direction == ImageFlipDirection.Horizontal)
                imageLayout.FlipX = !imageLayout.FlipX;
            else
                imageLayout.FlipY = !imageLayout.FlipY;
            this.PushUndoStack(ActionState.Flip, flipDirection: direction);
        }

        private void UndoRedoFlip(EditorAction undo)
        {
            if (undo.FlipDirection == ImageFlipDirection.Horizontal)
                imageLayout.FlipX = !imageLayout.FlipX;
            else
                imageLayout.FlipY = !imageLayout.FlipY;
        }

        private void InitializeCrop(ref ImageCropType? cropType, ref Rect? cropRect, Point? cropRatio, bool isEllipse)
        {
            if (this.currentAction != ToolbarAction.Crop)
            {
                if (cropingPanel is not null)
                    cropingPanel.Removing -= CroppingPanel_Removing;

                this.currentAction = ToolbarAction.Crop;
                cropingPanel = new CropLayer();
                Children.Add(cropingPanel);
                this.cropingPanel.Initialize(this.imageLayout, cropParams =>
                {
                    imageEditorInfo!.ImageCropRatio = cropParams.Ratio;
                    imageEditorInfo.ImageCropType = cropParams.Type;
                    imageEditorInfo.IsCircularCrop = cropParams.IsEllipse;
                    imageEditorInfo.PickImageRect(cropParams.TargetRect);
                    imageEditorInfo.CropSelectionChanged();
                }, imageEditorInfo!);
                cropingPanel.Removing += CroppingPanel_Removing;
            }

            this.cropingPanel?.CropView(ref cropType, ref cropRect, cropRatio, isEllipse);
        }

        private async void SaveCrop()
        {
            Rect cropRect = cropingPanel!.TargetRect;
            IToolbarActions actions = this;
            Microsoft.Maui.Controls.ImageSource source = actions.Source!;
            ImageFileType fileType = actions.ImageFileType;
            if (fileType == ImageFileType.Gif)
            {
                source = imageLayout.GetFrameImage();
                fileType = ImageFileType.Png;
            }

            using (Stream imageStream = await imageEditorInfo!.SaveAsEditedSource(source, fileType, cropRect, Math.Max(imageEditorInfo.FlipX, imageEditorInfo.FlipY), imageEditorInfo.Angle, false, default, default, default))
            {
                MemoryStream memoryStream = new MemoryStream();
                imageStream.CopyTo(memoryStream);
                byte[] imageBytes = memoryStream.ToArray();
                imageEditorInfo.UpdateSource(ImageSource.FromStream(() => new MemoryStream(imageBytes)), this.cropingPanel!.CropWidth * this.imageLayout.ImageScale, this.cropingPanel.CropHeight * this.imageLayout.ImageScale, this.imageLayout.Frame.Width, this.imageLayout.Frame.Height, 0, 0, false);
                imageEditorInfo.ImageCropRect = new Rect(0, 0, this.cropingPanel.CropWidth, this.cropingPanel.CropHeight);
                PushUndoStack(ActionState.Crop);
            }
        }

        private void RemoveCropView()
        {
            if (cropingPanel is not null)
            {
                Children.Remove(cropingPanel);
                imageLayout.InvalidateDrawable();
            }
        }

        private void InitializeScrollView()
        {
            scrollView ??= new SfInteractiveScrollView()
            {
                FillViewport = true,
                ZoomMode = ZoomMode.Enabled,
                MaxZoomFactor = 5.0,
                MinZoomFactor = 1.0,
                Padding = new Thickness(10),
                ScrollBarVisibility = ScrollBarVisibility.Never,
                Children =
                    {
                        new ContentView()
                    }
            };
            WireScrollViewEvents();
            scrollView.SetBinding(SfInteractiveScrollView.LeftThumbColorProperty, new Binding(nameof(ScrollThumbColor), BindingMode.Default, source: this));
            scrollView.SetBinding(SfInteractiveScrollView.TopThumbColorProperty, new Binding(nameof(ScrollThumbColor), BindingMode.Default, source: this));
            scrollView.SetBinding(SfInteractiveScrollView.RightThumbColorProperty, new Binding(nameof(ScrollThumbColor), BindingMode.Default, source: this));
            scrollView.SetBinding(SfInteractiveScrollView.BottomThumbColorProperty, new Binding(nameof(ScrollThumbColor), BindingMode.Default, source: this));
        }

        private void InitializeImageLayout()
        {
            imageLayout ??= new ImageLayout(imageEditorInfo!, this);
            imageLayout.UserViewMode = imageEditorInfo!.ViewMode;
            imageLayout.BeginUpdate();
            imageLayout.ShowHorizontalLine = imageEditorInfo.ShowGridLines;
            imageLayout.ShowVerticalLine = imageEditorInfo.ShowGridLines;
        }

        private void UpdateSelectedAnnotation(IAnnotationView? selectedAnnotation, ImageEditorAnnotationSettings annotationSettings)
        {
            if (selectedAnnotation is ISelectionView annotation)
            {
                annotation.UpdateSelectionSettings(annotationSettings);
            }
        }
        #endregion
    }
#endregion
}
