/*
 * Holds the more-options strip of a CalvaRo instance: AddItems places only the form designer item
 * in TrailingView, and other items reach the same container through AddItemInToolbar.
 */
using System;
using System.Collections.Generic;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal class MoreOptionToolbarView : Toolbar
    {
        #region Fields

        CalvaRo? pdfViewer = null;
        private string outlineText = string.Empty;
        private string printText = string.Empty;

        #endregion
        #region Constructor

        public MoreOptionToolbarView(CalvaRo pdfviewer)
        {
            this.pdfViewer = pdfviewer;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Drops the viewer reference held since construction.
        /// </summary>
        internal void DisposeItem()
        {
            if (pdfViewer != null)
            {
                pdfViewer = null;
            }
        }

        /// <summary>
        /// Only the FormDesigner_Id key produces an item; every other key is skipped, and a null
        /// from GetView adds nothing.
        /// </summary>
        internal void AddItems(Dictionary<string, (string, string)> ToolbarIconsItems)
        {
            SfToolbarItem? toolbarItem;
            foreach (KeyValuePair<string, (string, string)> keyValuePair in ToolbarIconsItems)
            {
                var key = keyValuePair.Key.ToString();
                if (key.Equals("FormDesigner_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.TrailingView.Add(toolbarItem);
                    }
                }
            }           
        }
        #endregion

        #region Event

        private void Toolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {
        }

        private void MoreOption_LongPressed(object? sender, ToolbarLongPressEventArgs e)
        {
        }

        private void MoreOption_Touch(object? sender, ToolbarTouchEventArgs e)
        {
        }

        #endregion

        #region Override

        /// <summary>
        /// ShowView is called whether the strip is being shown or hidden.
        /// </summary>
        internal override void ChangeVisibility(bool isVisible)
        {
            ShowView();
            this.IsVisible = isVisible;
        }

        /// <summary>
        /// An index of -1 appends to TrailingView; any other value inserts there and needs an
        /// SfToolbarItem, or the cast throws.
        /// </summary>
        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            if (i == -1)
            {
                this.TrailingView.Add(toolbarItem);
            }
            else
            {
                this.TrailingView.Insert((SfToolbarItem)toolbarItem, i);
            }
        }

        #endregion
    }
}
