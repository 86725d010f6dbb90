using System;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The row of items of a toolbar strip, where items are found by name.
    /// </summary>
    internal class ToolbarStripStack : HorizontalStackLayout
    {
        /// <summary>The view in the row whose StyleId is the name, or null.</summary>
        internal View? FindChild(string name)
        {
            return CommonMethods.FindDescendant(this, element => element.StyleId == name) as View;
        }

        /// <summary>The strip item in the row with the name, or null.</summary>
        internal ToolbarStripItemExt? FindChildByName(string name)
        {
            return CommonMethods.FindDescendant(this, element => element is ToolbarStripItemExt item && item.Name == name) as ToolbarStripItemExt;
        }
    }

    /// <summary>
    /// An item of a toolbar strip: its content, the state it keeps when the user did not set it up,
    /// and the action it runs.
    /// </summary>
    internal class ToolbarStripItemExt : ContentView
    {
        internal ToolbarStripItemExt()
        {
            this.ToolbarItemState.PropertyChanged += (sender, e) => this.IsEnabled = this.ToolbarItemState.IsEnabled;
        }

        internal string Name
        {
            get => this.ToolbarItemState.Key;
            set => this.ToolbarItemState.Key = value;
        }

        /// <summary>The view the item lays out.</summary>
        internal View LayoutContent
        {
            get => this.Content;
            set => this.Content = value;
        }

        /// <summary>The state of the item; its IsEnabled goes to the item.</summary>
        internal ToolbarItemState ToolbarItemState { get; } = new ToolbarItemState();

        /// <summary>What the item does, with the tapped data and the event's arguments.</summary>
        internal Func<object?, EventArgs, Task>? Action { get; set; }

        /// <summary>Runs the item's action.</summary>
        internal Task Invoke(object? parameter, EventArgs e)
        {
            return this.Action?.Invoke(parameter, e) ?? Task.CompletedTask;
        }
    }

    /// <summary>
    /// A strip item with an icon that opens a drop-down view below it.
    /// </summary>
    internal class ToolbarStripSubmenuItemExt : ToolbarStripItemExt
    {
        internal static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(ToolbarStripSubmenuItemExt), null, propertyChanged: (bindable, oldValue, newValue) => ((ToolbarStripSubmenuItemExt)bindable).icon.Source = (ImageSource)newValue);

        private readonly Image icon = new Image();

        private readonly VerticalStackLayout layout = new VerticalStackLayout();

        private View? dropDownView;

        internal ToolbarStripSubmenuItemExt()
        {
            this.layout.Add(this.icon);
            this.LayoutContent = this.layout;
        }

        internal ImageSource Icon
        {
            get => (ImageSource)this.GetValue(IconProperty);
            set => this.SetValue(IconProperty, value);
        }

        /// <summary>The view the item opens; it shows only while the item is opened.</summary>
        internal View? DropDownView
        {
            get => this.dropDownView;
            set
            {
                if (this.dropDownView != null)
                {
                    this.layout.Remove(this.dropDownView);
                }

                this.dropDownView = value;
                if (value != null)
                {
                    value.IsVisible = this.IsOpened;
                    this.layout.Add(value);
                }
            }
        }

        internal bool IsOpened
        {
            get => this.dropDownView?.IsVisible == true;
            set
            {
                if (this.dropDownView != null)
                {
                    this.dropDownView.IsVisible = value;
                }
            }
        }
    }

    /// <summary>
    /// The layout of a toolbar strip; it says whether its overflow of items is open.
    /// </summary>
    internal class StripInnerLayout : ContentView
    {
        internal static readonly BindableProperty IsOverflowOpenedProperty =
            BindableProperty.Create("IsOverflowOpened", typeof(bool), typeof(StripInnerLayout), false);
    }

    /// <summary>
    /// The layout of a toolbar strip round its row of items.
    /// </summary>
    internal class ToolbarStripInnerLayout : StripInnerLayout
    {
        internal ToolbarStripInnerLayout(ToolbarStripStack stack)
        {
            this.Content = stack;
        }
    }
}
