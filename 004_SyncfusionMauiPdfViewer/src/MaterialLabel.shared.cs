/*
 * ContentView that is also a touch listener, exposing a frame, label, tap recognizer, font size,
 * corner radius and border, background and text colours for normal, hover, pressed and disabled
 * looks. Every property has only an empty setter, so assigned values are not kept, and the
 * constructor, style methods, event handlers and OnTouch all have empty bodies.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal class MaterialLabel : ContentView, ITouchListener
    {
        #region Properties

        /// <summary>
        /// Write-only like every property below: it cannot be read back and the assigned colour is
        /// not stored.
        /// </summary>
        internal Color NormalBorderColor { set { } }

        internal Frame CustomFrame { set { } }

        internal Label CustomLabel { set { } }

        internal TapGestureRecognizer Clicked { set { } }

        internal bool IsPressed { set { } }

        internal Color HoverBorderColor { set { } }

        internal Color PressedBorderColor { set { } }

        internal Color DisabledBorderColor { set { } }

        internal Color NormalBackgroundColor { set { } }

        internal Color HoverBackgroundColor { set { } }

        internal Color PressedBackgroundColor { set { } }

        internal Color DisabledBackgroundColor { set { } }

        internal Color NormalTextColor { set { } }

        internal Color HoverTextColor { set { } }

        internal Color PressedTextColor { set { } }

        internal Color DisabledTextColor { set { } }

        internal double NormalFontSize { set { } }

        internal float NormalCornerRadius { set { } }

        #endregion

        #region Constructor
        internal MaterialLabel()
        {
            
        }
        #endregion

        #region Methods

        private void MaterialButton_Pressed(object? sender, EventArgs e)
        {
        }

        private void MaterialButton_PropertyChanging(object? sender, PropertyChangingEventArgs e)
        {
        }

        internal void ResetStyleOnDisappearing()
        {
        }

        private void ApplyNormalStyle()
        {
        }

        private void ApplyDisabledStyle()
        {
        }

        private void ApplyPressedStyle()
        {
        }

        private void ApplyMouseOverStyle()
        {
        }

        /// <summary>
        /// Implements ITouchListener; the body is empty, so a pointer event changes no style here.
        /// </summary>
        public void OnTouch(Syncfusion.Maui.Core.Internals.PointerEventArgs e)
        {
        }

        #endregion
    }
}
