using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class ListBoxFormField
    {
        private double itemHeight = FormConstants.DefaultItemHeight;

        /// <summary>
        /// Initializes a new instance of the <see cref="ListBoxFormField"/> class over a list box
        /// field of the document, with its items, selection mode and selection.
        /// </summary>
        internal ListBoxFormField(PdfLoadedField loadedField, int pageIndex)
            : base(loadedField, pageIndex)
        {
            this.Items = new List<string>();
            this.SelectedIndexes = new ObservableCollection<int>();
            this.PropertyChanged += this.ListBoxFormField_PropertyChanged;
            this.IsMultiSelect = loadedField is PdfLoadedListBoxField listBox && listBox.MultiSelect;
            this.UpdateImportedValue();
        }

        /// <summary>
        /// Gets the positions in <see cref="Items"/> of the selected items, in selection order. It is
        /// brought up to date whenever <see cref="SelectedItems"/> changes.
        /// </summary>
        internal ObservableCollection<int> SelectedIndexes { get; }

        /// <summary>
        /// Gets or sets the position of the first selected item, or -1 when none is selected.
        /// Setting selects the item at that position alone; a position outside the items clears the
        /// selection.
        /// </summary>
        internal int SelectedIndex
        {
            get => this.SelectedIndexes.Count > 0 ? this.SelectedIndexes[0] : -1;
            set => this.SelectedItems = value >= 0 && value < this.Items.Count ? [this.Items[value]] : [];
        }

        /// <summary>
        /// Gets or sets the height of one row of the list.
        /// </summary>
        internal double ItemHeight
        {
            get => this.itemHeight;
            set
            {
                if (value != this.itemHeight)
                {
                    double previous = this.itemHeight;
                    this.itemHeight = value;
                    this.OnPropertyChanged(nameof(this.ItemHeight), previous, this.itemHeight);
                }
            }
        }

        /// <summary>
        /// Reports a change of <see cref="SelectedIndex"/>, after the selection was set.
        /// </summary>
        internal void SelectedIndexChanged(PdfFormFieldEventArgs args)
        {
            this.OnPropertyChanged(nameof(this.SelectedIndex), null, this.SelectedIndex);
        }

        /// <summary>
        /// Selects the selected items in the document's field. Nothing is written while the
        /// selection is empty, so a load that starts from an empty collection keeps the document's
        /// selection to read.
        /// </summary>
        private void UpdateChoiceField()
        {
            if (this.LoadedField is PdfLoadedListBoxField loadedField && this.selectedItems != null && this.selectedItems.Count > 0)
            {
                int[] indices = this.selectedItems.Select(item => this.Items.IndexOf(item)).Where(index => index >= 0).Distinct().OrderBy(index => index).ToArray();
                if (indices.Length > 0 && !indices.SequenceEqual(loadedField.SelectedIndex))
                {
                    loadedField.SetSelectedIndex(indices);
                }
            }
        }

        /// <summary>
        /// Keeps <see cref="SelectedIndexes"/> in step with <see cref="SelectedItems"/>.
        /// </summary>
        private void ListBoxFormField_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(this.SelectedItems))
            {
                this.SelectedIndexes.Clear();
                foreach (string item in this.selectedItems ?? [])
                {
                    int index = this.Items.IndexOf(item);
                    if (index >= 0)
                    {
                        this.SelectedIndexes.Add(index);
                    }
                }
            }
        }
    }
}
