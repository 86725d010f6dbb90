/*
 * Turns a label into a pressable menu item that recolors itself from pointer input. A press
 * applies the pressed background and text colors and then raises PointerPressed. Any other action
 * restores the normal look. The color setters store into the shared fields and reapply only the
 * normal text color. Both theme handlers null every field, so the text color is reset too.
 */
using System;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Defines the behavior of the GestureLabel
    /// </summary>
    internal class GestureLabel : Label, ITouchListener, IThemeElement
    {
        #region Fields

        /// <summary>
        /// These fields are internal, so other code can write them directly without going through
        /// the setters and without reapplying styles.
        /// </summary>
        internal Color? _contextMenuHoverColor;

        internal Color? _contextMenuPressedColor;

        internal Color? _contextMenuPressedTextcolor;

        internal Color? _contextMenuHoverTextColor;

        internal Color? _contextMenuTextColor;

        #endregion

        #region Events

        /// <summary>
        /// Event is triggered when Pointer pressed
        /// </summary>
        internal event EventHandler<EventArgs>? PointerPressed;

        #endregion

        #region Properties

        /// <summary>
        /// Each setter is write-only. ApplyDynamicStyles reads only _contextMenuTextColor, so
        /// setting a hover or pressed color changes nothing visible until the next press.
        /// </summary>
        internal Color? ContextMenuHoverColor
        {
            set
            {
                _contextMenuHoverColor = value;
                ApplyDynamicStyles();
            }
        }

        internal Color? ContextMenuPressedColor
        {
            set
            {
                _contextMenuPressedColor = value;
                ApplyDynamicStyles();
            }
        }

        internal Color? ContextMenuPressedTextColor
        {
            set
            {
                _contextMenuPressedTextcolor = value;
                ApplyDynamicStyles();
            }
        }

        internal Color? ContextMenuHoverTextColor
        {
            set
            {
                _contextMenuHoverTextColor = value;
                ApplyDynamicStyles();
            }
        }

        internal Color? ContextMenuTextColor
        {
            set
            {
                _contextMenuTextColor = value;
                ApplyDynamicStyles();
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GestureLabel"/> class.
        /// </summary>
        internal GestureLabel() : base()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method invoked when touch is pressed
        /// </summary>
        /// <param name="e">Pointer EventArgs</param>
        #pragma warning disable CA1003
        public void OnTouch(Core.Internals.PointerEventArgs e)
        #pragma warning restore CA1003
        {
            // The pressed colors are set before the event fires. A subscriber such as
            // TextSelectionContextMenu.ItemClicked calls ClearBackground after handling the tap,
            // which undoes them at once.
            if (e.Action == PointerActions.Pressed)
            {
                BackgroundColor = _contextMenuPressedColor;
                TextColor = _contextMenuPressedTextcolor;
                this.PointerPressed?.Invoke(this, new EventArgs());
            }
            else
            {
                // Every action other than Pressed lands here, so release, move and cancel all
                // restore the normal look.
                ClearBackground();
            }
        }

        internal void ClearBackground()
        {
            // Null removes the label's own fill rather than applying a stored normal background
            // color.
            BackgroundColor = null;
            TextColor = _contextMenuTextColor;
        }

        // Method to apply dynamic color values
        private void ApplyDynamicStyles()
        {
            TextColor = _contextMenuTextColor;
        }

        /// <inheritdoc/>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            // Both handlers do the same thing. After the fields are nulled, ApplyDynamicStyles
            // sets TextColor to null, so the label uses Label's default text color until new
            // colors are assigned.
            _contextMenuHoverColor = null;
            _contextMenuPressedColor = null;
            _contextMenuPressedTextcolor = null;
            _contextMenuHoverTextColor = null;
            _contextMenuTextColor = null;
            ApplyDynamicStyles();
        }

        /// <inheritdoc/>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            _contextMenuHoverColor = null;
            _contextMenuPressedColor = null;
            _contextMenuPressedTextcolor = null;
            _contextMenuHoverTextColor = null;
            _contextMenuTextColor = null;
            ApplyDynamicStyles();
        }

        #endregion
    }
}
