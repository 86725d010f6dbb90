using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.PdfViewer;

/// <summary>
/// Represents a class that is used to draw listview widget.
/// </summary>
internal partial class ComboBoxListView : SfView
{
    #region Fields

    /// <summary>
    /// This is the drop-down list under a combo box. Rows are built once in the constructor from
    /// the field's Items and ItemBounds.
    /// </summary>
    Microsoft.Maui.Controls.VerticalStackLayout? stackLayout;
    Microsoft.Maui.Controls.ScrollView? scrollView;
    ComboBoxFormField? comboBoxField;
    ComboBoxWidgetView? comboBoxWidgetView;
    bool isInEditMode;
    
    #endregion

    #region internal Fields
    
    internal const int ItemHeight = 25;

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets a value indicating whether this instance is in edit mode.
    /// </summary>
    /// <value><c>true</c> if this instance is in edit mode; otherwise, <c>false</c>.</value>
    internal bool IsInEditMode
    {
        set { isInEditMode = value; }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ComboBoxListView"/> class.
    /// </summary>
    /// <param name="comboBoxWidgetView">The combo box widget view.</param>
    internal ComboBoxListView(ComboBoxWidgetView? comboBoxWidgetView)
    {
        this.comboBoxWidgetView = comboBoxWidgetView;
        // The widget view is dereferenced here, so null throws despite the nullable parameter. The
        // field must be a ComboBoxFormField.
        comboBoxField = (comboBoxWidgetView!.Widget.Field as ComboBoxFormField)!;
        HandleTouch = true;
        Initialize();
    }

    #endregion

    #region Override methods

    protected override void OnSizeAllocated(double width, double height)            
    {
        base.OnSizeAllocated(width, height);
        // The width is reapplied on every layout, so it follows ItemBounds, which
        // ComboBoxWidgetView recomputes while drawing.
        this.WidthRequest = comboBoxField!.ItemBounds.Width;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    private void Initialize()
    {
        stackLayout = new Microsoft.Maui.Controls.VerticalStackLayout() 
        { 
            Spacing = 0, 
            BackgroundColor = Colors.White,
        };
        scrollView = new Microsoft.Maui.Controls.ScrollView() { Content = stackLayout };
        scrollView.WidthRequest = comboBoxField!.ItemBounds.Width;
        this.Add(scrollView);
        // ItemBounds.Height is 25 per item, e.g. 100 for 4 items. That gives (100 - 1) / 25 = 3
        // here; since the break follows the add, all four rows are created.
        int listItemCount = (int)((this.comboBoxField.ItemBounds.Height - 1.0f) / ItemHeight);
        for (int i = 0; i < comboBoxField.Items!.Count; i++)
        {
            // Row Y uses DefaultItemHeight while row height uses ItemHeight. Both are 25, so rows
            // stack without gaps.
            ComboBoxItemView itemView = new ComboBoxItemView(comboBoxField,
                comboBoxField.Items[i] as string,
                new Rect(0, FormConstants.DefaultItemHeight * i, comboBoxField.ItemBounds.Width, ItemHeight));
            stackLayout.Add(itemView);
            itemView.PropertyChanged += ComboBoxItemView_PropertyChanged;
            if (i >= listItemCount)
                break;
        }
    }

    /// <summary>
    /// Handles the item tapped.
    /// </summary>
    /// <param name="tapPoint">The tap point.</param>
    internal void OnTap(Point tapPoint)
    {
        if (comboBoxField!.ReadOnly)
            return;

        // The hit test uses Y only; a row owns the range from Y up to, but not including, Y +
        // Height. The hit row becomes SelectedIndex and the field's SelectedItem, and all others are
        // deselected.
        for (int i = 0; i < stackLayout?.Count; i++)
        {
            ComboBoxItemView item = (stackLayout[i] as ComboBoxItemView)!;
            if (item.Bounds.Y <= tapPoint.Y && item.Bounds.Y + item.Bounds.Height > tapPoint.Y            )
            {
                item.IsSelected = true;
                comboBoxField.SelectedIndex = i;
                comboBoxField.SelectedItem = item.ItemText!;
            }
            else
                item.IsSelected = false;
        }
        (this.Parent as CalvaRo)!.RemoveEditor();

    }

    internal void ComboBoxItemView_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // This keeps the closed combo box's label in step with edits to an item's text.
        if (e.PropertyName == "Text")
        {            
            comboBoxWidgetView!.LabelText = (sender as ComboBoxItemView)!.Text;
        }
    }

    #endregion
}
