using Syncfusion.Maui.Core.Internals;
using System;

#nullable disable
namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// A grid that turns touch presses into a PointerPressed event and exposes two colour values
    /// that themes or styles can set.
    /// </summary>
    internal class GestureGrid : Grid, ITouchListener, Syncfusion.Maui.Themes.IThemeElement
    {
        /// <summary>
        /// Occurs when the pointer was pressed.
        /// </summary>
        internal event EventHandler<EventArgs> PointerPressed;

        private static readonly BindableProperty FileOperationListViewMouseHoverColorProperty = BindableProperty.Create(nameof(FileOperationListViewMouseHoverColor), typeof(Color), typeof(GestureGrid));
        private static readonly BindableProperty FileOperationListViewPressedColorProperty = BindableProperty.Create(nameof(FileOperationListViewPressedColor), typeof(Color), typeof(GestureGrid));

        /// <summary>
        /// Initializes a new instance of the <see cref="GestureGrid" /> class.
        /// </summary>
        internal GestureGrid()
        {
        }
        
        /// <summary>
        /// Handles the <see cref="T:Syncfusion.Maui.Core.Internals.TouchEventArgs" /> pointer event.
        /// </summary>
        /// <param name="e">The <see cref="T:Syncfusion.Maui.Core.Internals.PointerEventArgs" /> instance containing the event data.</param>
        public void OnTouch(Syncfusion.Maui.Core.Internals.PointerEventArgs e)
        {
            // Only Pressed raises the event. Move, release and cancel actions are ignored.
            if (e.Action == PointerActions.Pressed)
            {
                
                // Handlers receive plain EventArgs, so no pointer position or action reaches
                // subscribers.
                var eventArgs = new EventArgs();

                if (PointerPressed != null)
                {
                    PointerPressed(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Clears the underlying value of the property and represent the value based on the style.
        /// </summary>
        public void ClearBackground()
        {
            // Clears any local background so the value from the style applies again.
            this.ClearValue(BackgroundColorProperty);
        }

        internal Color FileOperationListViewMouseHoverColor
        {
            set
            {
                SetValue(FileOperationListViewMouseHoverColorProperty, value);
            }
        }

        internal Color FileOperationListViewPressedColor
        {
            set
            {
                SetValue(FileOperationListViewPressedColorProperty, value);
            }
        }

        void ApplyDynamicStyles()
        {
        }

        /// <summary>
        /// Both theme callbacks run the same refresh, so control and common theme changes behave
        /// alike.
        /// </summary>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();
        }

        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();
        }
    }
}
