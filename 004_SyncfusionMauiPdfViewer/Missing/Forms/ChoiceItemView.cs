using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// One row of a combo box's drop-down list or of a list box: the item's text in the field's
    /// colour, or in white on the selection colour while selected.
    /// </summary>
    internal class ChoiceItemView : Label
    {
        private static readonly Color SelectionColor = Color.FromArgb("#FF1750E2");

        private readonly FormField field;
        private bool isSelected;

        internal ChoiceItemView(FormField field, string? item, Rect bounds)
        {
            this.field = field;
            this.ItemText = item;
            this.Text = item;
            this.Padding = new Thickness(2, 0);
            this.VerticalTextAlignment = TextAlignment.Center;
            this.FontSize = field.Font.Size;
            this.TextColor = field.ForeColor;
            this.SetBounds(bounds);
        }

        /// <summary>
        /// Gets the item the row shows.
        /// </summary>
        internal string? ItemText { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the row's item is selected.
        /// </summary>
        internal bool IsSelected
        {
            get => this.isSelected;
            set
            {
                this.isSelected = value;
                this.BackgroundColor = value ? SelectionColor : Colors.Transparent;
                this.TextColor = value ? Colors.White : this.field.ForeColor;
            }
        }

        /// <summary>
        /// Sizes the row to the width and height of <paramref name="bounds"/>; its place is given by
        /// the list it is stacked in.
        /// </summary>
        protected void SetBounds(Rect bounds)
        {
            this.WidthRequest = bounds.Width;
            this.HeightRequest = bounds.Height;
        }
    }

    /// <summary>
    /// A row of a combo box's drop-down list; it starts selected when it shows the field's selected item.
    /// </summary>
    internal class ComboBoxItemView : ChoiceItemView
    {
        internal ComboBoxItemView(ComboBoxFormField field, string? item, Rect bounds)
            : base(field, item, bounds)
        {
            this.IsSelected = item != null && item == field.SelectedItem;
        }
    }

    /// <summary>
    /// A row of a list box.
    /// </summary>
    internal class ListBoxItemView : ChoiceItemView
    {
        internal ListBoxItemView(ListBoxFormField field, string? item, Rect bounds)
            : base(field, item, bounds)
        {
        }

        /// <summary>
        /// Gives the row at <paramref name="index"/> the height <paramref name="itemHeight"/>; it
        /// then spans itemHeight × index to itemHeight × (index + 1) in its list.
        /// </summary>
        internal void SetItemHeight(double itemHeight, int index)
        {
            this.SetBounds(new Rect(0, itemHeight * index, this.WidthRequest, itemHeight));
        }
    }
}
