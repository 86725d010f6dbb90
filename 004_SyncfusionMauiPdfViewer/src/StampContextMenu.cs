/*
 * Builds the stamp picker strip for a CalvaRo instance: AddItems appends the standard-stamp item
 * to BottomToolbar and routes the custom-stamp item through CustomStampIcon, which hands it to
 * both StampList and BottomToolbar.
 */
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Themes;
using System;
using System.Collections.Generic;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class StampContextMenu : Toolbar
    {
        #region Fields

        CalvaRo? pdfViewer = null;

        #endregion
        #region Properties

        private string standardStampText = string.Empty;
        private string customStampText = string.Empty;
        private string createStampsText = string.Empty;

        /// <summary>
        /// Write-only; each set adds the same view to StampList and then to BottomToolbar.
        /// </summary>
        internal View CustomStampIcon
        {
            set
            {
                this.StampList.Add(value);
                this.BottomToolbar.Add(value);
            }
        }
        #endregion

        #region Constructor

        public StampContextMenu(CalvaRo pdfviewer) 
        {            
            this.pdfViewer = pdfviewer;
        }
        #endregion

        #region Methods

        internal void DisposeItem()
        {
           
        }

        /// <summary>
        /// Keys other than StandardStamp_Id and CustomStamp_Id are skipped, a null from GetView
        /// adds nothing, and items keep the dictionary's order.
        /// </summary>
        internal void AddItems(Dictionary<string, string> ToolbarIconsItems)
        {
            SfToolbarItem? toolbarItem;
            foreach (KeyValuePair<string, string> keyValuePair in ToolbarIconsItems)
            {
                var value = keyValuePair.Value.ToString();
                var key = keyValuePair.Key.ToString();
                if (key.Equals("StandardStamp_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.BottomToolbar.Add(toolbarItem);
                    }
                }
                if (key.Equals("CustomStamp_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.CustomStampIcon = toolbarItem;
                    }
                }
            }
        }

        #endregion

        #region Event

        private void Toolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {
        }

        private void StampList_Touch(object? sender, ToolbarTouchEventArgs e)
        {
        }

        #endregion

        #region Override

        /// <summary>
        /// Both base overrides leave the menu as it is, so base calls that place an item or switch
        /// visibility have no effect on it.
        /// </summary>
        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
        }

        internal override void ChangeVisibility(bool IsVisible)
        {
        }

        #endregion
    }
}
