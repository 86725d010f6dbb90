using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using System;
using System.Drawing;
using Point = Microsoft.Maui.Graphics.Point;
using Rect = Microsoft.Maui.Graphics.Rect;
using Size = Microsoft.Maui.Graphics.Size;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the toolbar component used in a control.
    /// </summary>
    public abstract partial class Toolbar : ToolbarCollection
    {
        /// <summary>
        /// This starts as true, matching the toolbar being shown by default, so setting IsVisible
        /// to true first does not call ChangeVisibility. The strips keep their own visibility until the value actually changes.
        /// </summary>
        private bool isVisible = true;

        private string name = default!;

        private ToolbarItemCollection items = default!;

        internal abstract void ChangeVisibility(bool IsVisible);

        /// <summary>
        /// The index defaults to -1. Views that do not use it append, and TopToolbarView inserts
        /// when it is zero or greater.
        /// </summary>
        internal abstract void AddItemInToolbar(ToolbarItem toolbarItem, int index = -1);

        /// <summary>
        /// Represents the collection of items in the toolbar.
        /// </summary>
        public ToolbarItemCollection Items {
            get
            {
                return items;
            }
            internal set
            {
                items = value;
            }
        }

        /// <summary>
        /// Get or set the name of the toolbar.
        /// </summary>
        public string Name {
            get
            {
                return name;
            }
            internal set
            {
                name = value;
            }
        }

        /// <summary>
        /// Get or set a Boolean value indicating whether to show or hide the toolbar.
        /// </summary>
        public bool IsVisible
        {
            // ChangeVisibility runs only when the value changes.
            get => isVisible;
            set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    ChangeVisibility(isVisible);
                } 
            }
        }

        internal bool IsAddedInView { get; set; }

        internal SfToolbar ScrollableToolbar { get; set; }

        internal SfToolbar FixedToolbar { get; set; }

        internal SfOverlayToolbar OverlayToolbar { get; set; }

        internal View FixedToolbarView { private get; set; }
    }
}
