using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Syncfusion.Maui.Core.Carousel;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a list box field in a form.
    /// </summary>
    public partial class ListBoxFormField : FormField
    {
        #region Fields
        private ObservableCollection<string>? selectedItems = null;
        private ObservableCollection<string>? oldSelectedItems = null;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list of items available in the list box field.
        /// </summary>
        /// <value>A list of strings representing the items in the list box field.</value>
        public List<string> Items { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the list box field is in edit mode.
        /// </summary>
        /// <value>true if the list box field is in edit mode; otherwise, false.</value>
        internal bool IsInEditMode { get; set; }

        /// <summary>
        /// Occurs when a key is pressed within the form field.
        /// </summary>
        internal event EventHandler<Syncfusion.Maui.Core.Internals.KeyEventArgs> KeyDown;

        /// <summary>
        /// Occurs when a key is released within the form field.
        /// </summary>
        internal event EventHandler<Syncfusion.Maui.Core.Internals.KeyEventArgs> KeyUp;

        /// <summary>
        /// Gets or sets the selected items in the list box field.
        /// </summary>
        /// <value>
        /// A collection of strings representing the selected items in the list box field, or null if no items are selected.
        /// </value>
        public ObservableCollection<string>? SelectedItems
        {
            get => this.selectedItems;
            set
            {
                // This is a reference comparison, so assigning a different collection with the
                // same items still counts as a change.
                if (this.selectedItems != value)
                {
                    if (this.selectedItems != null)
                    {
                        // Unsubscribing stops later edits to the old collection from raising
                        // events for this field.
                        this.selectedItems.CollectionChanged -= SelectedItems_CollectionChanged;
                    }

                    var previousSelectedItems = this.selectedItems;
                    this.selectedItems = value;

                    if (this.selectedItems != null)
                    {
                        this.selectedItems.CollectionChanged += SelectedItems_CollectionChanged;
                        // A snapshot copy, so the old value reported on the next collection edit
                        // is not the live collection.
                        this.oldSelectedItems = [.. this.selectedItems];
                    }

                    UpdateChoiceField();
                    this.OnPropertyChanged(nameof(this.SelectedItems), previousSelectedItems, this.selectedItems);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether multi-selection is enabled in the list box field.
        /// </summary>
        internal bool IsMultiSelect { get; set; }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Each add, remove or clear on the current collection reports a SelectedItems change with
        /// the previous snapshot as the old value, and then takes a new snapshot.
        /// </summary>
        private void SelectedItems_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var previousSelectedItems = this.oldSelectedItems;
            OnPropertyChanged(nameof(this.SelectedItems), previousSelectedItems, this.selectedItems);
            this.oldSelectedItems = [.. this.selectedItems];
        }

        internal override void UpdateImportedValue()
        {
            if (this.LoadedField is PdfLoadedListBoxField loadedField)
            {
                this.Items.Clear();
                for (int i = 0; i < loadedField.Items.Count; i++)
                {
                    this.Items.Add(loadedField.Items[i].Value);
                }

                if (loadedField.MultiSelect)
                {
                    // Going through the setter subscribes to the new collection and raises one
                    // change event. Later Clear and Add calls on an existing collection each raise
                    // their own event through CollectionChanged.
                    if (this.selectedItems == null)
                    {
                        this.SelectedItems = [];
                    }
                    else if (this.selectedItems.Count > 0)
                    {
                        this.selectedItems.Clear();
                    }

                    // Out-of-range indices are skipped. For example, indices [0, 5] over 3 items
                    // select only the first item.
                    for (int i = 0; i < loadedField.SelectedIndex.Length; i++)
                    {
                        if (loadedField.SelectedIndex[i] >= 0 && loadedField.SelectedIndex[i] < loadedField.Items.Count)
                        {
                            this.selectedItems.Add(loadedField.Items[loadedField.SelectedIndex[i]].Value);
                        }
                    }
                }
                else if (loadedField.SelectedIndex.Length == 1 && loadedField.SelectedIndex[0] >= 0 && loadedField.SelectedIndex[0] < loadedField.Items.Count)
                {
                    // Single-select loads a value only when exactly one valid index exists.
                    // Otherwise the previous selection is kept.
                    if (this.selectedItems == null)
                    {
                        this.SelectedItems = [];
                    }
                    else if (this.selectedItems.Count > 0)
                    {
                        this.selectedItems.Clear();
                    }
                    this.selectedItems.Add(loadedField.Items[loadedField.SelectedIndex[0]].Value);
                }

                // Dropping the snapshot means the next collection edit reports a null old value.
                this.oldSelectedItems = null;
            }
        }

        internal override void Reset()
        {
            UpdateImportedValue();
            // Only the first widget is considered, and only if it is a choice widget with linked
            // bounds.
            ChoiceFormWidget? widget = this.FormWidgets.FirstOrDefault() as ChoiceFormWidget;
            if (widget != null && widget.LinkedBounds != null)
            {
                widget.LinkedBounds.Item3 = false;
            }
        }

        internal override void Save()
        {
            UpdateChoiceField();
        }

        /// <summary>
        /// Processes the given key event arguments within the form field.
        /// </summary>
        /// <param name="args">The arguments containing key event data.</param>
        internal void OnKeyDown(Syncfusion.Maui.Core.Internals.KeyEventArgs args)
        {
            // Keys already handled are not forwarded, and subscribers receive a null sender.
            if (args.Handled)
            {
                return;
            }
            this.KeyDown?.Invoke(null, args);
        }

        /// <summary>
        /// Processes the given key event arguments within the form field.
        /// </summary>
        /// <param name="args">The arguments containing key event data.</param>
        internal void OnKeyUp(Syncfusion.Maui.Core.Internals.KeyEventArgs args)
        {
            if (args.Handled)
            {
                return;
            }

            this.KeyUp?.Invoke(null, args);
        }
        #endregion
    }
}
