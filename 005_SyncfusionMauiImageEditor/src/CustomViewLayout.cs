using System;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Class CustomViewLayout.
    /// </summary>
    internal class CustomViewLayout : SfView, IAnnotationView, ITouchListener
    {
        private Microsoft.Maui.Controls.View customView;

        private ImageEditorAnnotationSettings annotationSettings;
        private IImageEditor imageEditorInfo;
        private IToolbarActions toolbarActions;
        private bool isTransformPressed;
        /// <summary>
        /// Rect is a value type, so until it is assigned this holds the empty rect at the origin
        /// (0, 0, 0, 0), not null. Code reading it cannot test for null to learn whether it was
        /// ever set.
        /// </summary>
        private Microsoft.Maui.Graphics.Rect transformEdge;
        /// <summary>
        /// Starts at 0, so a view that has never been transformed reads as having zero rotation.
        /// </summary>
        private double currentRotation;
        /// <summary>
        /// Must be non-null whenever AnnotationId is read, because that getter calls ToString on it
        /// and a null here throws NullReferenceException. Callers only ever see the string form of
        /// this id, never the object itself.
        /// </summary>
        private object customViewID;

        private AnnotationCache annotationCache;

        /// <summary>
        /// The custom view position
        /// </summary>
        private Microsoft.Maui.Graphics.Rect customViewPosition;

        /// <summary>
        /// Specifies whether editing is enabled
        /// </summary>
        private bool isEditingEnabled;

        /// <summary>
        /// The annotation layout
        /// </summary>
        private IAnnotationLayout annotationLayout;

        private Microsoft.Maui.Graphics.Rect relativePosition;

        private readonly AnnotationGesture gesture = new AnnotationGesture();


        /// <summary>
        /// Initializes a new instance of the <see cref="CustomViewLayout"/> class.
        /// </summary>
        /// <param name="annotationLayoutInfo">The annotation layout</param>
        /// <param name="customView">The custom view to render and edit.</param>
        /// <param name="imageEditorInfo">Specifies editor details.</param>
        /// <param name="annotationSettings">Specifies editor shape settings.</param>
        /// <param name="toolbarActions">Specifies editor toolbar actions.</param>
        /// <param name="annotationDetails">The annotation details.</param>
        public CustomViewLayout(IAnnotationLayout annotationLayoutInfo, Microsoft.Maui.Controls.View customView, IImageEditor imageEditorInfo, ImageEditorAnnotationSettings annotationSettings, IToolbarActions toolbarActions, AnnotationCache annotationDetails = null)
        {
            this.annotationLayout = annotationLayoutInfo;
            this.customView = customView;
            this.imageEditorInfo = imageEditorInfo;
            this.annotationSettings = annotationSettings;
            this.toolbarActions = toolbarActions;
            this.annotationCache = annotationDetails;
            this.customViewID = annotationDetails?.AnnotationId ?? annotationSettings.Id ?? Guid.NewGuid();
            this.currentRotation = annotationSettings.RotationAngle;
            this.HorizontalOptions = LayoutOptions.Start;
            this.VerticalOptions = LayoutOptions.Start;
            (customView.Parent as Microsoft.Maui.Controls.Layout)?.Remove(customView);
            this.Children.Add(customView);
            this.SetCustomViewInitialPosition(annotationDetails);
            this.WireEvents();
            if (annotationDetails == null)
            {
                this.toolbarActions.PushUndoStack(new EditorAction() { ActionState = ActionState.Annotations, AnnotationCache = ((IAnnotationView)this).CreateAnnotationCache(AnnotationCacheAction.Add) }, false);
            }
        }

        /// <summary>
        /// Gets the type of the shape.
        /// </summary>
        /// <value>The type of the shape.</value>
        AnnotationShape IAnnotationView.AnnotationShape => AnnotationShape.CustomView;

        /// <summary>
        /// Gets the view of the app that this annotation holds.
        /// </summary>
        internal Microsoft.Maui.Controls.View CustomView => this.customView;

        /// <summary>
        /// Gets where the custom view lies in the layout.
        /// </summary>
        Microsoft.Maui.Graphics.Rect IAnnotationView.AnnotationBounds => this.customViewPosition = ImageHelper.ToView(this.relativePosition, this.annotationLayout.ImageFrame);

        /// <summary>
        /// A record of the custom view as it is now.
        /// </summary>
        AnnotationCache IAnnotationView.CreateAnnotationCache(AnnotationCacheAction cacheAction) => new AnnotationCache()
        {
            CacheAction = cacheAction,
            AnnotationId = this.customViewID.ToString(),
            ShapeType = AnnotationShape.CustomView,
            AnnotationSettings = this.annotationSettings,
            CustomView = this.customView,
            CustomViewMargin = this.Margin,
            CustomViewSize = this.customViewPosition.Size,
            RelativeRect = this.relativePosition,
            Rotation = this.currentRotation,
            ViewSize = this.annotationLayout.ImageSize,
            CurrentZIndex = this.annotationLayout.GetCurrentZIndex(this),
        };

        /// <summary>
        /// Moves, resizes or turns the custom view as the pointer goes.
        /// </summary>
        void ITouchListener.OnTouch(Syncfusion.Maui.Core.Internals.PointerEventArgs e)
        {
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    this.SetPressedDetails(e.TouchPoint);
                    break;
                case PointerActions.Moved when this.gesture.IsPressed:
                    (Microsoft.Maui.Graphics.Rect box, double rotation) = this.gesture.Move(e.TouchPoint, this.annotationSettings);
                    this.relativePosition = ImageHelper.ToRelative(box, this.annotationLayout.ImageFrame);
                    this.currentRotation = rotation;
                    this.InvalidateView();
                    break;
                case PointerActions.Released:
                case PointerActions.Cancelled:
                    this.ResetPressedDetails();
                    break;
            }
        }

        /// <summary>
        /// Gets the shape identifier.
        /// </summary>
        /// <value>The shape identifier.</value>
        object IAnnotationView.AnnotationId => this.customViewID.ToString();

        /// <summary>
        /// Enables the editing.
        /// </summary>
        void IAnnotationView.EnableEditing(bool isEnable, bool isAdd, bool canInvalidate, bool isSaveEdit)
        {
            this.EnableEditing(isEnable, isAdd);
            if (canInvalidate)
            {
                this.InvalidateView();
            }
        }

        /// <summary>
        /// On double tap on view.
        /// </summary>
        void IAnnotationView.OnDoubleTap()
        {
            this.EnableEditing(!this.isEditingEnabled, false);
        }

        /// <summary>
        /// Pushes the remove undo action in undo redo stack.
        /// </summary>
        void IAnnotationView.PushRemoveUndoAction()
        {
            this.toolbarActions.PushUndoStack(new EditorAction() { ActionState = ActionState.Annotations, AnnotationCache = ((IAnnotationView)this).CreateAnnotationCache(AnnotationCacheAction.Remove) }, false);
        }

        /// <summary>
        /// Raises the annotation selected events.
        /// </summary>
        /// <param name="isSelection">if set to <c>true</c> [is selection].</param>
        void IAnnotationView.RaiseAnnotationSelectedEvents(bool isSelection)
        {
            this.imageEditorInfo.RaiseAnnotationSelection(this.annotationSettings, isSelection);
        }

        /// <summary>
        /// Transforms the specified rotation.
        /// </summary>
        /// <param name="rotation">The rotation.</param>
        /// <param name="flipDirection">The flip direction.</param>
        void IAnnotationView.TransformView(double rotation, ImageFlipDirection? flipDirection)
        {
            this.relativePosition = ImageHelper.TransformRelative(this.relativePosition, rotation, flipDirection);
            this.InvalidateView();
        }

        /// <summary>
        /// Updates the annotation settings change.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        void IAnnotationView.UpdateAnnotationSettingsChange(string propertyName, object value)
        {
            if (propertyName == nameof(ImageEditorAnnotationSettings.Opacity))
            {
                this.annotationSettings.Opacity = Convert.ToDouble(value);
            }

            this.SetCustomViewSettings();
        }

        /// <summary>
        /// Method to render annotations in canvas.
        /// </summary>
        /// <param name="canvas">The canvas to draw.</param>
        /// <param name="dirtyRect">The dirty rect to invalidate.</param>
        protected override void OnDraw(ICanvas canvas, Microsoft.Maui.Graphics.RectF dirtyRect)
        {
            if (!this.isEditingEnabled)
            {
                return;
            }

            canvas.StrokeColor = Colors.DodgerBlue;
            canvas.StrokeSize = 1;
            canvas.DrawRectangle(0, 0, (float)this.customViewPosition.Width, (float)this.customViewPosition.Height);
            canvas.FillColor = Colors.White;
            canvas.FillCircle((float)this.customViewPosition.Width, (float)this.customViewPosition.Height, 5);
            canvas.DrawCircle((float)this.customViewPosition.Width, (float)this.customViewPosition.Height, 5);
        }

        /// <summary>
        /// Invalidates the view
        /// </summary>
        private void InvalidateView()
        {
            this.customViewPosition = ImageHelper.ToView(this.relativePosition, this.annotationLayout.ImageFrame);
            this.SetTransformEdges(this.customViewPosition);
            this.AlignCustomView(false, this.customViewPosition.X, this.customViewPosition.Y);
            this.InvalidateDrawable();
        }

        /// <summary>
        /// Sets the initial edges in Transform box
        /// </summary>
        /// <param name="customViewRect">The Custom View rect to set in transform edges</param>
        private void SetTransformEdges(Microsoft.Maui.Graphics.Rect customViewRect)
        {
            this.transformEdge = AnnotationGesture.GetTransformHandle(customViewRect, this.currentRotation);
        }

        /// <summary>
        /// On Custom View Size Property changed
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private void OnCustomViewSizeChanged(object sender, System.EventArgs e)
        {
            this.InvalidateDrawable();
        }

        /// <summary>
        /// Sets initial pressed position and edge details
        /// </summary>
        /// <param name="touchPoint">The touch point</param>
        private void SetPressedDetails(Microsoft.Maui.Graphics.Point touchPoint)
        {
            this.customViewPosition = ImageHelper.ToView(this.relativePosition, this.annotationLayout.ImageFrame);
            this.isTransformPressed = this.gesture.Press(touchPoint, this.customViewPosition, this.currentRotation, this);
        }

        /// <summary>
        /// Enables the editing for rendering real time shape.
        /// </summary>
        /// <param name="isEnable">if set to <c>true</c> [is enable].</param>
        private void EnableEditing(bool isEnable, bool isAdd)
        {
            this.isEditingEnabled = isEnable;
        }

        /// <summary>
        /// Aligns the custom view.
        /// </summary>
        /// <param name="isCenter">if set to <c>true</c> [is center].</param>
        /// <param name="leftMargin">The left margin.</param>
        /// <param name="topMargin">The top margin.</param>
        private void AlignCustomView(bool isCenter = false, double leftMargin = 0, double topMargin = 0)
        {
            Microsoft.Maui.Graphics.Rect frame = this.annotationLayout.ImageFrame;
            if (isCenter)
            {
                leftMargin = frame.Center.X - this.customViewPosition.Width / 2;
                topMargin = frame.Center.Y - this.customViewPosition.Height / 2;
                this.relativePosition = ImageHelper.ToRelative(new Microsoft.Maui.Graphics.Rect(leftMargin, topMargin, this.customViewPosition.Width, this.customViewPosition.Height), frame);
            }

            this.Margin = new Thickness(leftMargin, topMargin, 0, 0);
            this.WidthRequest = this.customViewPosition.Width;
            this.HeightRequest = this.customViewPosition.Height;
            this.Rotation = this.currentRotation;
        }

        /// <summary>
        /// Resets the pressed details.
        /// </summary>
        private void ResetPressedDetails()
        {
            this.gesture.Release(this, this.toolbarActions);
            this.isTransformPressed = false;
        }

        /// <summary>
        /// Sets the custom view initial position.
        /// </summary>
        /// <param name="annotationDetails">The annotation details</param>
        private void SetCustomViewInitialPosition(AnnotationCache annotationDetails)
        {
            if (annotationDetails != null)
            {
                this.relativePosition = annotationDetails.RelativeRect ?? Microsoft.Maui.Graphics.Rect.Zero;
                this.currentRotation = annotationDetails.Rotation;
            }
            else if (this.annotationSettings.Bounds != Microsoft.Maui.Graphics.Rect.Zero)
            {
                this.relativePosition = ImageHelper.PixelsToRelative(this.annotationSettings.Bounds, this.annotationLayout.ImageSize);
            }
            else
            {
                // A custom view without bounds keeps the size it asks for, or a third of the image, in the middle of the image.
                Microsoft.Maui.Graphics.Rect frame = this.annotationLayout.ImageFrame;
                this.customViewPosition = new Microsoft.Maui.Graphics.Rect(0, 0, this.customView.WidthRequest > 0 ? this.customView.WidthRequest : frame.Width / 3, this.customView.HeightRequest > 0 ? this.customView.HeightRequest : frame.Height / 3);
                this.AlignCustomView(true);
            }

            this.SetCustomViewSettings();
        }

        /// <summary>
        /// Sets the editor settings bounds.
        /// </summary>
        private void SetEditorSettingsBounds()
        {
            this.InvalidateView();
        }

        /// <summary>
        /// Sets the custom view settings.
        /// </summary>
        private void SetCustomViewSettings()
        {
            this.Opacity = this.annotationSettings.Opacity;
            this.SetEditorSettingsBounds();
        }

        /// <summary>
        /// Wires the events.
        /// </summary>
        private void WireEvents()
        {
            this.annotationSettings.PropertyChanged += this.OnAnnotationPropertyChanged;
            this.SizeChanged += this.OnCustomViewSizeChanged;
        }

        /// <summary>
        /// Called when [shape settings property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnAnnotationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ImageEditorAnnotationSettings.Bounds) && this.annotationSettings.Bounds != Microsoft.Maui.Graphics.Rect.Zero)
            {
                this.relativePosition = ImageHelper.PixelsToRelative(this.annotationSettings.Bounds, this.annotationLayout.ImageSize);
            }
            else if (e.PropertyName == nameof(ImageEditorAnnotationSettings.RotationAngle))
            {
                this.currentRotation = this.annotationSettings.RotationAngle;
            }

            this.SetCustomViewSettings();
        }
    }
}
