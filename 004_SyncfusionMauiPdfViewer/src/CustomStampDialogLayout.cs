/*
 * Declares a custom stamp dialog layout in which every member shown has an empty body: the
 * constructor that takes a CustomStampDialogMobile, InitializeDialog, the keyboard methods, the
 * entry and color-button handlers, and the setters of the label, border and entry properties.
 * Calling or assigning any of them changes no state. The four fields start as null, and null! only
 * silences nullable warnings.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class CustomStampDialogLayout
    {
        Grid stampColor = null!;
        StackLayout layout = null!;
        Ellipse PreButton = null!;
        /// <summary>
        /// Internal, unlike the other three fields, so other types in the assembly can reach this
        /// highlight ellipse.
        /// </summary>
        internal Ellipse selectedColorButtonHighlight = null!;

        /// <summary>
        /// These three properties have setters only, so a value can be assigned but never read back
        /// through them.
        /// </summary>
        internal Label CustomStampLabel
        {
            set
            {
            }
        }

        internal Border CustomStampBorder
        {
            set
            {
             }
        }

        internal CustomizedEntry CustomEntry
        {
            set 
            {
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomStampDialogLayout"/> class.
        /// </summary>
        /// <param name="customStampDialogMobile"></param>
        public CustomStampDialogLayout(CustomStampDialogMobile customStampDialogMobile)
        {
        }
        #region public method
        /// <summary>
        /// Initializing the Custom Stamp Dialog View
        /// </summary>
        internal void InitializeDialog()
        {            
        }
        #endregion

        private void ColorHighlightButton_Clicked(object? sender, EventArgs e)
        {
        }

        private void CustomEntry_Focused(object? sender, FocusEventArgs e)
        {
        }
        public void ShowKeyboard() {
        }

        public void HideKeyboard() {
        }

        private void CustomEntry_TextChanged(object? sender, TextChangedEventArgs e)
        {
        }
    }
}
