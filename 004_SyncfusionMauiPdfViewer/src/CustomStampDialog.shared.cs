using System.ComponentModel;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.PdfViewer.Internal;
using Syncfusion.Maui.Core.Internals;
#if !MACCATALYST && !IOS
using Microsoft.Maui.Platform;
#else
using Syncfusion.Maui.PdfViewer.Platform;
#endif
using System;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// View of 'CustomStampDialogView' stamp
    /// </summary>
    internal class CustomStampDialog : SemiTransparentBackgroundView, Themes.IThemeElement
    {
        #region Internal Properties

        internal bool IsAddedInView { set { } }

        #endregion

        #region Constructor

        internal CustomStampDialog(CalvaRo pdfviewer)
        {
        }

        #endregion

        #region Methods

        internal void InitializeComponent()
        {
        }

        private void StampDialogPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
        }

        internal void InitializeDialog()
        {
        }

        private void CustomEntry_Focused(object? sender, FocusEventArgs e)
        {
        }
        public void ShowKeyboard()
        {
        }

        public void HideKeyboard()
        {
        }

        private void OnEntryTextChanged(object? sender, TextChangedEventArgs e)
        {
        }

        private void OnCloseClicked(object? sender, EventArgs e)
        {
        }

        private void OnApplyClicked(object? sender, EventArgs e)
        {
        }

        private void ColorHighlightButton_Clicked(object? sender, EventArgs e)
        {
        }

        #endregion

        #region Public Properties

        internal Color CustomStampDialogBackgroundColor { set { } }

        internal Color CustomStampDialogCreateStampGridBackgroundColor { set { } }

        internal Color CustomStampDialogTextColor { set { } }

        internal Color CustomStampDialogPlaceholderColor { set { } }

        internal Color CustomStampStackLayoutBorderColor { set { } }

        internal Color CustomStampDialogCreateStampLabelTextColor { set { } }

        internal Color CustomStampDialogCloseButtonTextColor { set { } }

        internal Color CustomStampApplyButtonTextColor { set { } }

        internal Color CustomStampSelectedColorButtonHighlightColor { set { } }

        internal Color CustomStampInputLayoutBorderNormalStateColor { set { } }

        internal Color CustomStampInputLayoutBorderFocusedStateColor { set { } }
        #endregion

        #region Dynamic Theme

        private void ApplyDynamicStyles()
        {
        }

        /// <inheritdoc/>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        /// <inheritdoc/>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }
        #endregion 

        #region Event
        internal event EventHandler<CustomStampEventArgs>? CustomStampCreated;
        #endregion
    }
}
