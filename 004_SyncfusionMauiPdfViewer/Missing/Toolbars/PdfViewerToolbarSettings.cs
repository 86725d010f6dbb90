using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class ToolbarItem
    {
        /// <summary>
        /// An item that shows its own text; it is its own view.
        /// </summary>
        internal ToolbarItem() : this(null!, string.Empty)
        {
            this.View = this;
        }

        /// <summary>
        /// Makes the item show its view in a strip, and gives the toolbar item its name and key, so
        /// that the strip's events tell it by name.
        /// </summary>
        internal ToolbarItem AsStripItem()
        {
            if (this.View != this)
            {
                this.ToolbarItemView = this.View;
            }

            ((SfToolbarItem)this).Name = this.Name;
            this.Key = this.Name;
            return this;
        }
    }

    public partial class ToolbarItemCollection
    {
        /// <summary>
        /// True when the item is one of this collection's items or is in one of the strips of its
        /// toolbar.
        /// </summary>
        internal bool Contains(SfToolbarItem item)
        {
            return this.toolbarItems.Any(toolbarItem => toolbarItem == item || toolbarItem.View == item) || this.Toolbar.HasItem(item);
        }
    }

    /// <summary>
    /// The settings of the viewer's toolbar strips: how their items are highlighted and sized, which
    /// items the user set up, and whether the annotation toolbar shows while a stamp is placed.
    /// A change raises <see cref="PropertyChanged"/>.
    /// </summary>
    internal class PdfViewerToolbarSettings : INotifyPropertyChanged
    {
        private Color toolbarItemHighlightColor = Colors.Transparent;

        private double toolbarItemIconTextSize = 14;

        private bool showAnnotationToolbar = true;

        public event PropertyChangedEventHandler? PropertyChanged;

        internal Color ToolbarItemHighlightColor
        {
            get => this.toolbarItemHighlightColor;
            set => this.Set(ref this.toolbarItemHighlightColor, value, nameof(this.ToolbarItemHighlightColor));
        }

        internal double ToolbarItemIconTextSize
        {
            get => this.toolbarItemIconTextSize;
            set => this.Set(ref this.toolbarItemIconTextSize, value, nameof(this.ToolbarItemIconTextSize));
        }

        internal bool ShowAnnotationToolbar
        {
            get => this.showAnnotationToolbar;
            set => this.Set(ref this.showAnnotationToolbar, value, nameof(this.ShowAnnotationToolbar));
        }

        /// <summary>The items whose state the user set, by key.</summary>
        internal List<ToolbarItemState> ToolbarItems { get; } = new List<ToolbarItemState>();

        private void Set<T>(ref T field, T value, string name)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// The state of a toolbar strip item, by key; a change raises <see cref="PropertyChanged"/>.
    /// </summary>
    internal class ToolbarItemState : INotifyPropertyChanged
    {
        private bool isEnabled = true;

        public event PropertyChangedEventHandler? PropertyChanged;

        internal string Key { get; set; } = string.Empty;

        internal bool IsEnabled
        {
            get => this.isEnabled;
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                    this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.IsEnabled)));
                }
            }
        }
    }
}
