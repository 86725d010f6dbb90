/*
 * Shows the items of a PDF list box form field as a checkable list and writes the chosen index
 * back to the field. The constructor copies each field item into a parallel list of FormListItem
 * objects, in the field's order, checking the one at the field's SelectedIndex. Taps on the list
 * change those checked flags, and a property-change handler on every item clears the other items
 * whenever a checked item reports a change. Confirming stores the index of the first checked item
 * in the field, raises the field's selection-changed notification and then raises CloseRequested,
 * while cancelling only raises CloseRequested. Bindable styling properties are write-only from
 * outside, and ApplyDynamicStyles fills any left null with theme-dependent colors.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.Themes;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Buttons;
using System;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ListBoxFormFieldListDialog : Microsoft.Maui.Controls.Grid, IThemeElement
    {
        #region Fields

        internal Command OKCommand;
        #region Propertiyes
        /// <summary>
        /// Each style value is a BindableProperty owned by this dialog and read back only through
        /// GetValue. A null default means "not set", which lets ApplyDynamicStyles tell a caller's
        /// choice from an unset value and fill in a theme color only for the unset ones.
        /// </summary>
        private static readonly BindableProperty ListBoxDialogContainerBackgroundColorProperty = BindableProperty.Create(nameof(ListBoxDialogContainerBackgroundColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty ListBoxDialogContainerCornerRadiusProperty = BindableProperty.Create(nameof(ListBoxDialogContainerCornerRadius), typeof(double), typeof(ListBoxFormFieldListDialog), 0.0);
        private static readonly BindableProperty ListBoxDialogListNormalTextColorProperty = BindableProperty.Create(nameof(ListBoxDialogListNormalTextColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty ListBoxDialogListSelectedTextColorProperty = BindableProperty.Create(nameof(ListBoxDialogListSelectedTextColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty ListBoxDialogListNormalCheckBoxColorProperty = BindableProperty.Create(nameof(ListBoxDialogListNormalCheckBoxColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty ListBoxDialogListSelectedCheckBoxColorProperty = BindableProperty.Create(nameof(ListBoxDialogListSelectedCheckBoxColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        /// <summary>
        /// The OK text colors default to Blue rather than null. ApplyDynamicStyles therefore
        /// replaces them only when a caller has explicitly set null.
        /// </summary>
        private static readonly BindableProperty OkButtonTextColorProperty = BindableProperty.Create(nameof(OkButtonTextColor), typeof(Color), typeof(ListBoxFormFieldListDialog), Colors.Blue);
        private static readonly BindableProperty OkButtonHoverTextColorProperty = BindableProperty.Create(nameof(OkButtonHoverTextColor), typeof(Color), typeof(ListBoxFormFieldListDialog), Colors.Blue);
        private static readonly BindableProperty OkButtonPressedTextColorProperty = BindableProperty.Create(nameof(OkButtonPressedTextColor), typeof(Color), typeof(ListBoxFormFieldListDialog), Colors.Blue);
        /// <summary>
        /// The disabled text color defaults to Blue at 40% alpha, so it is distinguishable from the
        /// enabled Blue.
        /// </summary>
        private static readonly BindableProperty OkButtonDisabledTextColorProperty = BindableProperty.Create(nameof(OkButtonDisabledTextColor), typeof(Color), typeof(ListBoxFormFieldListDialog), Colors.Blue.WithAlpha(0.4f));
        private static readonly BindableProperty OkButtonBorderColorProperty = BindableProperty.Create(nameof(OkButtonBorderColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty OkButtonHoverBorderColorProperty = BindableProperty.Create(nameof(OkButtonHoverBorderColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty OkButtonPressedBorderColorProperty = BindableProperty.Create(nameof(OkButtonPressedBorderColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty OkButtonDisabledBorderColorProperty = BindableProperty.Create(nameof(OkButtonDisabledBorderColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        /// <summary>
        /// Thickness, font size and corner radius defaults are written as double literals (0.0,
        /// 12.0) so that the default value matches the declared double type of the property.
        /// </summary>
        private static readonly BindableProperty OkButtonBorderThicknessProperty = BindableProperty.Create(nameof(OkButtonBorderThickness), typeof(double), typeof(ListBoxFormFieldListDialog), 0.0);
        private static readonly BindableProperty OkButtonHoverBorderThicknessProperty = BindableProperty.Create(nameof(OkButtonHoverBorderThickness), typeof(double), typeof(ListBoxFormFieldListDialog), 0.0);
        private static readonly BindableProperty OkButtonPressedBorderThicknessProperty = BindableProperty.Create(nameof(OkButtonPressedBorderThickness), typeof(double), typeof(ListBoxFormFieldListDialog), 0.0);
        private static readonly BindableProperty OkButtonDisabledBorderThicknessProperty = BindableProperty.Create(nameof(OkButtonDisabledBorderThickness), typeof(double), typeof(ListBoxFormFieldListDialog), 0.0);
        private static readonly BindableProperty OkButtonBackgroundColorProperty = BindableProperty.Create(nameof(OkButtonBackgroundColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty OkButtonHoverBackgroundColorProperty = BindableProperty.Create(nameof(OkButtonHoverBackgroundColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty OkButtonPressedBackgroundColorProperty = BindableProperty.Create(nameof(OkButtonPressedBackgroundColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty OkButtonDisabledBackgroundColorProperty = BindableProperty.Create(nameof(OkButtonDisabledBackgroundColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty OkButtonFontSizeProperty = BindableProperty.Create(nameof(OkButtonFontSize), typeof(double), typeof(ListBoxFormFieldListDialog), 12.0);
        private static readonly BindableProperty OkButtonCornerRadiusProperty = BindableProperty.Create(nameof(OkButtonCornerRadius), typeof(double), typeof(ListBoxFormFieldListDialog), 0.0);
        /// <summary>
        /// Cancel text colors mirror the OK ones and default to Blue.
        /// </summary>
        private static readonly BindableProperty CancelButtonTextColorProperty = BindableProperty.Create(nameof(CancelButtonTextColor), typeof(Color), typeof(ListBoxFormFieldListDialog), Colors.Blue);
        private static readonly BindableProperty CancelButtonHoverTextColorProperty = BindableProperty.Create(nameof(CancelButtonHoverTextColor), typeof(Color), typeof(ListBoxFormFieldListDialog), Colors.Blue);
        private static readonly BindableProperty CancelButtonPressedTextColorProperty = BindableProperty.Create(nameof(CancelButtonPressedTextColor), typeof(Color), typeof(ListBoxFormFieldListDialog), Colors.Blue);
        /// <summary>
        /// Unlike the OK equivalent, no default is given here, so the value starts as null and
        /// ApplyDynamicStyles will always fill it unless a caller sets it first.
        /// </summary>
        private static readonly BindableProperty CancelButtonDisabledTextColorProperty = BindableProperty.Create(nameof(CancelButtonDisabledTextColor), typeof(Color), typeof(ListBoxFormFieldListDialog));
        private static readonly BindableProperty CancelButtonBorderColorProperty = BindableProperty.Create(nameof(CancelButtonBorderColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty CancelButtonHoverBorderColorProperty = BindableProperty.Create(nameof(CancelButtonHoverBorderColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty CancelButtonPressedBorderColorProperty = BindableProperty.Create(nameof(CancelButtonPressedBorderColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty CancelButtonDisabledBorderColorProperty = BindableProperty.Create(nameof(CancelButtonDisabledBorderColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty CancelButtonBorderThicknessProperty = BindableProperty.Create(nameof(CancelButtonBorderThickness), typeof(double), typeof(ListBoxFormFieldListDialog), 0.0);
        private static readonly BindableProperty CancelButtonHoverBorderThicknessProperty = BindableProperty.Create(nameof(CancelButtonHoverBorderThickness), typeof(double), typeof(ListBoxFormFieldListDialog), 0.0);
        private static readonly BindableProperty CancelButtonPressedBorderThicknessProperty = BindableProperty.Create(nameof(CancelButtonPressedBorderThickness), typeof(double), typeof(ListBoxFormFieldListDialog), 0.0);
        private static readonly BindableProperty CancelButtonDisabledBorderThicknessProperty = BindableProperty.Create(nameof(CancelButtonDisabledBorderThickness), typeof(double), typeof(ListBoxFormFieldListDialog), 0.0);
        private static readonly BindableProperty CancelButtonBackgroundColorProperty = BindableProperty.Create(nameof(CancelButtonBackgroundColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty CancelButtonHoverBackgroundColorProperty = BindableProperty.Create(nameof(CancelButtonHoverBackgroundColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty CancelButtonPressedBackgroundColorProperty = BindableProperty.Create(nameof(CancelButtonPressedBackgroundColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty CancelButtonDisabledBackgroundColorProperty = BindableProperty.Create(nameof(CancelButtonDisabledBackgroundColor), typeof(Color), typeof(ListBoxFormFieldListDialog), defaultValue: null);
        private static readonly BindableProperty CancelButtonFontSizeProperty = BindableProperty.Create(nameof(CancelButtonFontSize), typeof(double), typeof(ListBoxFormFieldListDialog), 12.0);
        private static readonly BindableProperty CancelButtonCornerRadiusProperty = BindableProperty.Create(nameof(CancelButtonCornerRadius), typeof(double), typeof(ListBoxFormFieldListDialog), 0.0);
        #endregion

        /// <summary>
        /// Field that stores the height of the viewer in dialog box.
        /// </summary>
        double maximumDialogHeight = 0;
        #endregion

        /// <summary>
        /// Occurs when dialog is closed in mobile.
        /// </summary>
        internal event EventHandler<EventArgs> CloseRequested;
        /// <summary>
        /// The form field that is read in the constructor and written in ExecuteOkCommand; its
        /// IsMultiSelect flag decides how taps behave.
        /// </summary>
        private ListBoxFormField listBoxField;
        /// <summary>
        /// One entry per field item, in the same order, so an index into this list is also an index
        /// into listBoxField.Items. ExecuteOkCommand relies on that to turn a checked entry into
        /// SelectedIndex.
        /// </summary>
        private List<FormListItem> listSource;
        private const int listItemHeight = 20;
        private const int paddingValue = 24;
        
        #region Internal properties
        /// <summary>
        /// All of these properties are setter-only wrappers over SetValue; there is no getter, so
        /// code in this class reads the current value with GetValue on the matching property field
        /// instead.
        /// </summary>
        internal Color ListBoxDialogContainerBackgroundColor { set => SetValue(ListBoxDialogContainerBackgroundColorProperty, value); }
        internal double ListBoxDialogContainerCornerRadius { set => SetValue(ListBoxDialogContainerCornerRadiusProperty, value); }
        internal Color ListBoxDialogListNormalTextColor { set => SetValue(ListBoxDialogListNormalTextColorProperty, value); }
        internal Color ListBoxDialogListSelectedTextColor { set => SetValue(ListBoxDialogListSelectedTextColorProperty, value); }
        internal Color ListBoxDialogListNormalCheckBoxColor { set => SetValue(ListBoxDialogListNormalCheckBoxColorProperty, value); }
        internal Color ListBoxDialogListSelectedCheckBoxColor { set => SetValue(ListBoxDialogListSelectedCheckBoxColorProperty, value); }
        internal Color OkButtonTextColor { set => SetValue(OkButtonTextColorProperty, value); }
        internal Color OkButtonHoverTextColor { set => SetValue(OkButtonHoverTextColorProperty, value); }
        internal Color OkButtonPressedTextColor { set => SetValue(OkButtonPressedTextColorProperty, value); }
        internal Color OkButtonDisabledTextColor { set => SetValue(OkButtonDisabledTextColorProperty, value); }
        internal Color OkButtonBorderColor { set => SetValue(OkButtonBorderColorProperty, value); }
        internal Color OkButtonHoverBorderColor { set => SetValue(OkButtonHoverBorderColorProperty, value); }
        internal Color OkButtonPressedBorderColor { set => SetValue(OkButtonPressedBorderColorProperty, value); }
        internal Color OkButtonDisabledBorderColor { set => SetValue(OkButtonDisabledBorderColorProperty, value); }
        internal double OkButtonBorderThickness { set => SetValue(OkButtonBorderThicknessProperty, value); }
        internal double OkButtonHoverBorderThickness { set => SetValue(OkButtonHoverBorderThicknessProperty, value); }
        internal double OkButtonPressedBorderThickness { set => SetValue(OkButtonPressedBorderThicknessProperty, value); }
        internal double OkButtonDisabledBorderThickness { set => SetValue(OkButtonDisabledBorderThicknessProperty, value); }
        internal Color OkButtonBackgroundColor { set => SetValue(OkButtonBackgroundColorProperty, value); }
        internal Color OkButtonHoverBackgroundColor { set => SetValue(OkButtonHoverBackgroundColorProperty, value); }
        internal Color OkButtonPressedBackgroundColor { set => SetValue(OkButtonPressedBackgroundColorProperty, value); }
        internal Color OkButtonDisabledBackgroundColor { set => SetValue(OkButtonDisabledBackgroundColorProperty, value); }
        internal double OkButtonFontSize { set => SetValue(OkButtonFontSizeProperty, value); }
        internal double OkButtonCornerRadius { set => SetValue(OkButtonCornerRadiusProperty, value); }
        internal Color CancelButtonTextColor { set => SetValue(CancelButtonTextColorProperty, value); }
        internal Color CancelButtonHoverTextColor { set => SetValue(CancelButtonHoverTextColorProperty, value); }
        internal Color CancelButtonPressedTextColor { set => SetValue(CancelButtonPressedTextColorProperty, value); }
        internal Color CancelButtonDisabledTextColor { set => SetValue(CancelButtonDisabledTextColorProperty, value); }
        internal Color CancelButtonBorderColor { set => SetValue(CancelButtonBorderColorProperty, value); }
        internal Color CancelButtonHoverBorderColor { set => SetValue(CancelButtonHoverBorderColorProperty, value); }
        internal Color CancelButtonPressedBorderColor { set => SetValue(CancelButtonPressedBorderColorProperty, value); }
        internal Color CancelButtonDisabledBorderColor { set => SetValue(CancelButtonDisabledBorderColorProperty, value); }
        internal double CancelButtonBorderThickness { set => SetValue(CancelButtonBorderThicknessProperty, value); }
        internal double CancelButtonHoverBorderThickness { set => SetValue(CancelButtonHoverBorderThicknessProperty, value); }
        internal double CancelButtonPressedBorderThickness { set => SetValue(CancelButtonPressedBorderThicknessProperty, value); }
        internal double CancelButtonDisabledBorderThickness { set => SetValue(CancelButtonDisabledBorderThicknessProperty, value); }
        internal Color CancelButtonBackgroundColor { set => SetValue(CancelButtonBackgroundColorProperty, value); }
        internal Color CancelButtonHoverBackgroundColor { set => SetValue(CancelButtonHoverBackgroundColorProperty, value); }
        internal Color CancelButtonPressedBackgroundColor { set => SetValue(CancelButtonPressedBackgroundColorProperty, value); }
        internal Color CancelButtonDisabledBackgroundColor { set => SetValue(CancelButtonDisabledBackgroundColorProperty, value); }
        internal double CancelButtonFontSize { set => SetValue(CancelButtonFontSizeProperty, value); }
        internal double CancelButtonCornerRadius { set => SetValue(CancelButtonCornerRadiusProperty, value); }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the <see cref="ListBoxFormFieldListDialog"/> class.
        /// </summary>
        /// <param name="listBoxField">The list box form field whose items are shown.</param>
        /// <param name="viewerHeight">The height of the viewer.</param>
        internal ListBoxFormFieldListDialog(ListBoxFormField listBoxField, double viewerHeight)
        {
            // Kept so the OK path can write the selection back to the same field object that
            // supplied the items.
            this.listBoxField = listBoxField;
            listSource = new List<FormListItem>();
            // The viewer height passed in is stored as the upper bound for the dialog's height.
            maximumDialogHeight = viewerHeight;
            // Example: Items ["A","B","C"] with SelectedIndex 1 gives entries A unchecked, B
            // checked, C unchecked. A SelectedIndex outside 0..Count-1, such as -1, leaves every
            // entry unchecked, and an empty Items list leaves listSource empty.
            for (var i = 0; i < listBoxField.Items.Count; i++)
            {
                // Title and Value are both set to the item text, so the displayed label and the
                // stored value are the same string.
                listSource.Add(new FormListItem()
                {
                    Title = listBoxField.Items[i],
                    Value = listBoxField.Items[i],
                    IsChecked = listBoxField.SelectedIndex == i
                });
                // The handler is attached after Add, so listSource[i] is the item just created.
                // Setting IsChecked in the initializer therefore raises no change handling during
                // construction.
                this.listSource[i].PropertyChanged += FormListItem_PropertyChanged;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Recolors the item's check box brushes from its IsChecked state. It runs for any property
        /// change on the check box, not just checking and unchecking.
        /// </summary>
        private void CheckBox_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // The sender must be a CheckBox, or the cast throws. Its BindingContext must be a
            // FormListItem, or source is null and reading IsChecked throws.
            var checkBox = (CheckBox)sender;
            var source = (checkBox.BindingContext as FormListItem);
            if (source.IsChecked)
            {
                // A brush is replaced by a new blue SolidColorBrush only when it already is a
                // SolidColorBrush; any other brush type, or null, becomes null.
                source.CheckBoxNormalBackground = source.CheckBoxNormalBackground is SolidColorBrush ? new SolidColorBrush(Colors.Blue) : null;
                source.CheckBoxSelectionBackground = source.CheckBoxSelectionBackground is SolidColorBrush ? new SolidColorBrush(Colors.Blue) : null;
            }
            else
            {
                // In the unchecked case the normal brush is mutated in place rather than replaced,
                // so every holder of that same brush instance sees it turn transparent.
                if (source.CheckBoxNormalBackground is SolidColorBrush)
                {
                    (source.CheckBoxNormalBackground as SolidColorBrush).Color = Colors.Transparent;
                }
                // The selection background is set to blue in both branches; only the normal
                // background differs between checked and unchecked.
                source.CheckBoxSelectionBackground = source.CheckBoxSelectionBackground is SolidColorBrush ? new SolidColorBrush(Colors.Blue) : null;
            }
        }

        /// <summary>
        /// Recolors the item's radio brushes from its IsChecked state, following the same rule as
        /// the check box handler: an existing SolidColorBrush is replaced with a new solid one,
        /// anything else becomes null.
        /// </summary>
        private void RadioButton_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // The sender must be a RadioButton whose BindingContext is a FormListItem. Otherwise
            // the cast or the IsChecked read throws.
            var radiobutton = (RadioButton)sender;
            var source = (radiobutton.BindingContext as FormListItem);
            if (source.IsChecked)
            {
                // When checked, the normal and selected fills become blue.
                source.RadioNormalFill = source.RadioNormalFill is SolidColorBrush ? new SolidColorBrush(Colors.Blue) : null;
                source.RadioSelectedFill = source.RadioSelectedFill is SolidColorBrush ? new SolidColorBrush(Colors.Blue) : null;
            }
            else
            {
                // When unchecked, only the hover fill and pressed border change; the normal and
                // selected fills keep whatever they held before.
                source.RadioHoverFill = source.RadioHoverFill is SolidColorBrush ? new SolidColorBrush(Colors.LightGray) : null;
                source.RadioPressedBorderBrush = source.RadioPressedBorderBrush is SolidColorBrush ? new SolidColorBrush(Colors.Transparent) : null;
            }
        }

        /// <summary>
        /// Empty body: attaching this handler changes no state.
        /// </summary>
        private void RadioButton_BindingContextChanged(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty body: attaching this handler changes no state.
        /// </summary>
        private void CheckBox_BindingContextChanged(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// This runs for every property change on any item, not only for IsChecked. When the
        /// sender is selected, every other item with different Title is cleared. Clearing an item
        /// raises this handler again for that item, but it is then unselected and does nothing, so
        /// the loop stops after one pass. Items whose Title equals the sender's keep their state.
        /// </summary>
        private void FormListItem_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // The sender must be a FormListItem, which holds for the entries created in the
            // constructor, because only they get this handler.
            var item = (FormListItem)sender;
            // Unchecked senders are ignored, so clearing other items cannot cascade into clearing
            // more.
            if (item.IsChecked)
            {
                this.listSource.ForEach(x =>
                {
                    // The comparison is by Title, not by reference, so two options with the same
                    // text are treated as the same option here.
                    if (x.Title != item.Title)
                    {
                        // Every non-matching item is assigned false, including ones that are
                        // already unchecked.
                        x.IsChecked = false;
                    }
                }); ;
            }
        }

        /// <summary>
        /// Updates checked flags from a tap. The tapped item is toggled in multi-select mode and
        /// made the only checked item otherwise. Nothing is written to the form field here; that
        /// waits for ExecuteOkCommand.
        /// </summary>
        private void ListView_ItemTapped(object? sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            // DataItem must be a FormListItem, which holds when the list is bound to listSource.
            var item = (FormListItem)e.DataItem;
            if (this.listBoxField.IsMultiSelect)
            {
                // A second tap on the same item unchecks it again, so in multi-select mode every
                // item can end up unchecked.
                item.IsChecked = !item.IsChecked;
            }
            else
            {
                this.listSource.ForEach(x =>
                {
                    // Comparison here is by reference, so exactly the tapped entry is checked.
                    // Example: tapping B in [A,B,C] gives false, true, false, even when A carries
                    // the same title as B.
                    x.IsChecked = (x == item);
                });
            }
        }

        /// <summary>
        /// Commits the dialog: writes the selection to the field, notifies it, then asks to close.
        /// The order matters because the field must hold the new index before SelectedIndexChanged
        /// runs.
        /// </summary>
        void ExecuteOkCommand()
        {
            // FindIndex returns the first checked position or -1 when none is checked. Example:
            // [A,B,C] with B checked gives 1; nothing checked gives -1; A and C both checked gives
            // 0, so only the first checked item is stored.
            this.listBoxField.SelectedIndex = listSource.FindIndex(listItem => listItem.IsChecked);
            // A fresh, empty PdfFormFieldEventArgs is passed; no item data is placed in it.
            this.listBoxField.SelectedIndexChanged(new PdfFormFieldEventArgs());
            this.Close();
        }

        /// <summary>
        /// Cancelling discards the checked flags without touching the form field, because only
        /// ExecuteOkCommand writes SelectedIndex.
        /// </summary>
        private void CancelButton_Clicked(object? sender, EventArgs e)
        {
            // The field keeps the SelectedIndex it had when the dialog was built.
            this.Close();
        }

        /// <summary>
        /// Resets the style of the specified button during its click event.
        /// </summary>
        /// <param name="button">The button whose style is reset.</param>
        protected void ResetButtonStyleOnClose(object button)
        {
            // Any argument that is not an SfButton, including null, is ignored.
            var viewerButton = button as SfButton;
            if (viewerButton != null)
            {
                // Both background and border are set to transparent, so the button returns to no
                // visible fill or outline.
                viewerButton.BackgroundColor = Colors.Transparent;
                viewerButton.BorderColor = Colors.Transparent;
            }
        }

        /// <summary>
        /// Raises CloseRequested; the dialog itself removes nothing from the screen, so closing
        /// depends on a subscriber acting on the event.
        /// </summary>
        private void Close()
        {
            // With no subscribers the call does nothing. Subscribers receive this dialog as sender
            // and a null EventArgs, so they must not read the second argument.
            if (CloseRequested != null)
                this.CloseRequested(this, null);
        }

        /// <summary>
        /// This method is used to apply dynamic styles to the List Box dialog box.
        /// </summary>
        void ApplyDynamicStyles()
        {
            // Each check fills a value only when it is still null, so values set by a caller
            // before this runs are kept. CheckTheme() picks the first color when it returns true
            // and the second otherwise; the container and button backgrounds share the same pair.
            if (GetValue(ListBoxDialogContainerBackgroundColorProperty) == null)
                this.ListBoxDialogContainerBackgroundColor = this.CheckTheme() ? Color.FromArgb("#242424") : Colors.White;
            if (GetValue(ListBoxDialogListNormalTextColorProperty) == null)
                this.ListBoxDialogListNormalTextColor = this.CheckTheme() ? Colors.White : Colors.Black;
            // The selected text and selected check box colors are white in both theme branches, so
            // no theme check is made for them.
            if (GetValue(ListBoxDialogListSelectedTextColorProperty) == null)
                this.ListBoxDialogListSelectedTextColor = Colors.White;
            if (GetValue(ListBoxDialogListNormalCheckBoxColorProperty) == null)
                this.ListBoxDialogListNormalCheckBoxColor = this.CheckTheme() ? Colors.White : Colors.Black;
            if (GetValue(ListBoxDialogListSelectedCheckBoxColorProperty) == null)
                this.ListBoxDialogListSelectedCheckBoxColor = Colors.White;
            // Only the background, text and cancel border colors are filled here; border
            // thickness, hover and pressed backgrounds, and the OK border colors keep their
            // defaults.
            if (GetValue(OkButtonBackgroundColorProperty) == null)
                this.OkButtonBackgroundColor = this.CheckTheme() ? Color.FromArgb("#242424") : Colors.White;
            if (GetValue(OkButtonTextColorProperty) == null)
                this.OkButtonTextColor = this.CheckTheme() ? Colors.White : Colors.Black;
            if (GetValue(OkButtonHoverTextColorProperty) == null)
                this.OkButtonHoverTextColor = this.CheckTheme() ? Colors.White : Colors.Black;
            // The disabled text is the normal text color at 40% alpha. For OK this branch runs
            // only if a caller has set null, because the property's own default is not null.
            if (GetValue(OkButtonDisabledTextColorProperty) == null)
                this.OkButtonDisabledTextColor = this.CheckTheme() ? Colors.White.WithAlpha(0.4f) : Colors.Black.WithAlpha(0.4f);
            if (GetValue(OkButtonPressedTextColorProperty) == null)
                this.OkButtonPressedTextColor = this.CheckTheme() ? Colors.White : Colors.Black;
            if (GetValue(CancelButtonBackgroundColorProperty) == null)
                this.CancelButtonBackgroundColor = this.CheckTheme() ? Color.FromArgb("#242424") : Colors.White;
            if (GetValue(CancelButtonTextColorProperty) == null)
                this.CancelButtonTextColor = this.CheckTheme() ? Colors.White : Colors.Black;
            if (GetValue(CancelButtonPressedTextColorProperty) == null)
                this.CancelButtonPressedTextColor = this.CheckTheme() ? Colors.White : Colors.Black;
            if (GetValue(CancelButtonHoverTextColorProperty) == null)
                this.CancelButtonHoverTextColor = this.CheckTheme() ? Colors.White : Colors.Black;
            // This property has no default, so unless a caller set it first this branch always
            // runs and gives the theme-dependent 40% alpha color.
            if (GetValue(CancelButtonDisabledTextColorProperty) == null)
                this.CancelButtonDisabledTextColor = this.CheckTheme() ? Colors.White.WithAlpha(0.4f) : Colors.Black.WithAlpha(0.4f);
            // Only the cancel button gets a default border color here; the OK border color stays
            // null unless a caller sets it.
            if (GetValue(CancelButtonBorderColorProperty) == null)
                this.CancelButtonBorderColor = this.CheckTheme() ? Colors.White : Colors.Black;
        }

        #endregion

        #region IThemeElement implementation
        /// <inheritdoc/>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        /// <inheritdoc/>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            
        }
        #endregion
    }
}
