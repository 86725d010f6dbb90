using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Themes;
using SFListView = Syncfusion.Maui.ListView.SfListView;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a dialog box with a combo box.
    /// </summary>
    internal partial class ComboBoxFormFieldListDialog : Grid, IThemeElement
    {
        #region Fields

        /// <summary>
        /// A command that is executed when the OK button is clicked.
        /// </summary>
        internal Command? OKCommand;

        /// <summary>
        /// Represents the current combo box form field associated with the dialog.
        /// </summary>
        private ComboBoxFormField? comboBoxField;

        /// <summary>
        /// Represents the list which is shown in the dialog.
        /// </summary>
        private List<FormListItem>? listSource;

        /// <summary>
        /// Represents the maximum height of the dialog.
        /// </summary>
        private double maximumDialogHeight;

        /// <summary>
        /// The maximum height of the list.
        /// </summary>
        private const double maximumListViewHeight = 500;

        /// <summary>
        /// The Item height of the list.
        /// </summary>
        private const int listItemHeight = 20;

        /// <summary>
        /// The padding value.
        /// </summary>
        private const int paddingValue = 24;

        #endregion

        #region Bindable Properties


        /// <summary>
        /// The backing store for the <see cref="ComboBoxDialogContainerBackgroundColor"/> property.
        /// </summary>
        private static readonly BindableProperty ComboBoxDialogContainerBackgroundColorProperty = BindableProperty.Create(nameof(ComboBoxDialogContainerBackgroundColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());

        /// <summary>
        /// The backing store for the <see cref="ComboBoxDialogContainerCornerRadius"/> property.
        /// </summary>
        private static readonly BindableProperty ComboBoxDialogContainerCornerRadiusProperty = BindableProperty.Create(nameof(ComboBoxDialogContainerCornerRadius),
        typeof(double), typeof(ComboBoxFormFieldListDialog), 0.0, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="ComboBoxDialogListNormalBackgroundColor"/> property.
        /// </summary>
        private static readonly BindableProperty ComboBoxDialogListBackgroundNormalColorProperty = BindableProperty.Create(nameof(ComboBoxDialogListNormalBackgroundColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="ComboBoxDialogListSelectedBackgroundColor"/> property.
        /// </summary>
        private static readonly BindableProperty ComboBoxDialogListBackgroundSelectedColorProperty = BindableProperty.Create(nameof(ComboBoxDialogListSelectedBackgroundColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FF1750E2"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="ComboBoxDialogListNormalTextColor"/> property.
        /// </summary>
        private static readonly BindableProperty ComboBoxDialogListNormalTextColorProperty = BindableProperty.Create(nameof(ComboBoxDialogListNormalTextColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FF252525"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="ComboBoxDialogListSelectedTextColor"/> property.
        /// </summary>
        private static readonly BindableProperty ComboBoxDialogListSelectedTextColorProperty = BindableProperty.Create(nameof(ComboBoxDialogListSelectedTextColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());



        /// <summary>
        /// The backing store for the <see cref="OkButtonTextColor"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonTextColorProperty = BindableProperty.Create(nameof(OkButtonTextColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FF1750E2"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());

        /// <summary>
        /// The backing store for the <see cref="OkButtonHoverTextColor"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonHoverTextColorProperty = BindableProperty.Create(nameof(OkButtonHoverTextColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FF1750E2"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonPressedTextColor"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonPressedTextColorProperty = BindableProperty.Create(nameof(OkButtonPressedTextColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FF1750E2"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());

        /// <summary>
        /// The backing store for the <see cref="OkButtonDisabledTextColor"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonDisabledTextColorProperty = BindableProperty.Create(nameof(OkButtonDisabledTextColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FF575757"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonBorderColor"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonBorderColorProperty = BindableProperty.Create(nameof(OkButtonBorderColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#00FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonHoverBorderColor"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonHoverBorderColorProperty = BindableProperty.Create(nameof(OkButtonHoverBorderColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#00FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonPressedBorderColor"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonPressedBorderColorProperty = BindableProperty.Create(nameof(OkButtonPressedBorderColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#00FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonDisabledBorderColor"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonDisabledBorderColorProperty = BindableProperty.Create(nameof(OkButtonDisabledBorderColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#00FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonBorderThickness"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonBorderThicknessProperty = BindableProperty.Create(nameof(OkButtonBorderThickness),
        typeof(double), typeof(ComboBoxFormFieldListDialog), 0.0, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonHoverBorderThickness"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonHoverBorderThicknessProperty = BindableProperty.Create(nameof(OkButtonHoverBorderThickness),
        typeof(double), typeof(ComboBoxFormFieldListDialog), 0.0, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonPressedBorderThickness"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonPressedBorderThicknessProperty = BindableProperty.Create(nameof(OkButtonPressedBorderThickness),
        typeof(double), typeof(ComboBoxFormFieldListDialog), 0.0, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonDisabledBorderThickness"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonDisabledBorderThicknessProperty = BindableProperty.Create(nameof(OkButtonDisabledBorderThickness),
        typeof(double), typeof(ComboBoxFormFieldListDialog), 0.0, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonBackgroundColor"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonBackgroundColorProperty = BindableProperty.Create(nameof(OkButtonBackgroundColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonHoverBackgroundColor"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonHoverBackgroundColorProperty = BindableProperty.Create(nameof(OkButtonHoverBackgroundColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FFF7F7F7"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonPressedBackgroundColor"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonPressedBackgroundColorProperty = BindableProperty.Create(nameof(OkButtonPressedBackgroundColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FFE2E2E2"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonDisabledBackgroundColor"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonDisabledBackgroundColorProperty = BindableProperty.Create(nameof(OkButtonDisabledBackgroundColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FFE2E2E2"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonFontSize"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonFontSizeProperty = BindableProperty.Create(nameof(OkButtonFontSize),
        typeof(double), typeof(ComboBoxFormFieldListDialog), 16.0, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="OkButtonCornerRadius"/> property.
        /// </summary>
        private static readonly BindableProperty OkButtonCornerRadiusProperty = BindableProperty.Create(nameof(OkButtonCornerRadius),
        typeof(double), typeof(ComboBoxFormFieldListDialog), DefaultCornerRadius, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonTextColor"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonTextColorProperty = BindableProperty.Create(nameof(CancelButtonTextColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FF252525"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());

        /// <summary>
        /// The backing store for the <see cref="CancelButtonHoverTextColor"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonHoverTextColorProperty = BindableProperty.Create(nameof(CancelButtonHoverTextColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FF252525"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonPressedTextColor"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonPressedTextColorProperty = BindableProperty.Create(nameof(CancelButtonPressedTextColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FF252525"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());

        /// <summary>
        /// The backing store for the <see cref="CancelButtonDisabledTextColor"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonDisabledTextColorProperty = BindableProperty.Create(nameof(CancelButtonDisabledTextColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FF575757"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonBorderColor"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonBorderColorProperty = BindableProperty.Create(nameof(CancelButtonBorderColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#00FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonHoverBorderColor"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonHoverBorderColorProperty = BindableProperty.Create(nameof(CancelButtonHoverBorderColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#00FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonPressedBorderColor"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonPressedBorderColorProperty = BindableProperty.Create(nameof(CancelButtonPressedBorderColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#00FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonDisabledBorderColor"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonDisabledBorderColorProperty = BindableProperty.Create(nameof(CancelButtonDisabledBorderColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#00FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonBorderThickness"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonBorderThicknessProperty = BindableProperty.Create(nameof(CancelButtonBorderThickness),
        typeof(double), typeof(ComboBoxFormFieldListDialog), 0.0, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonHoverBorderThickness"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonHoverBorderThicknessProperty = BindableProperty.Create(nameof(CancelButtonHoverBorderThickness),
        typeof(double), typeof(ComboBoxFormFieldListDialog), 0.0, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonPressedBorderThickness"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonPressedBorderThicknessProperty = BindableProperty.Create(nameof(CancelButtonPressedBorderThickness),
        typeof(double), typeof(ComboBoxFormFieldListDialog), 0.0, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonDisabledBorderThickness"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonDisabledBorderThicknessProperty = BindableProperty.Create(nameof(CancelButtonDisabledBorderThickness),
        typeof(double), typeof(ComboBoxFormFieldListDialog), 0.0, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonBackgroundColor"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonBackgroundColorProperty = BindableProperty.Create(nameof(CancelButtonBackgroundColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FFFFFF"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonHoverBackgroundColor"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonHoverBackgroundColorProperty = BindableProperty.Create(nameof(CancelButtonHoverBackgroundColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FFF7F7F7"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonPressedBackgroundColor"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonPressedBackgroundColorProperty = BindableProperty.Create(nameof(CancelButtonPressedBackgroundColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FFE2E2E2"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());

        
        /// <summary>
        /// The backing store for the <see cref="CancelButtonDisabledBackgroundColor"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonDisabledBackgroundColorProperty = BindableProperty.Create(nameof(CancelButtonDisabledBackgroundColor),
        typeof(Color), typeof(ComboBoxFormFieldListDialog), Color.FromRgba("#FFE2E2E2"), BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonFontSize"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonFontSizeProperty = BindableProperty.Create(nameof(CancelButtonFontSize),
        typeof(double), typeof(ComboBoxFormFieldListDialog), 16.0, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());


        /// <summary>
        /// The backing store for the <see cref="CancelButtonCornerRadius"/> property.
        /// </summary>
        private static readonly BindableProperty CancelButtonCornerRadiusProperty = BindableProperty.Create(nameof(CancelButtonCornerRadius),
        typeof(double), typeof(ComboBoxFormFieldListDialog), DefaultCornerRadius, BindingMode.Default,
        propertyChanged: (bindable, oldValue, newValue) => ((ComboBoxFormFieldListDialog)bindable).RaisePropertyChanged());

        #endregion

        #region Events
        /// <summary>
        /// Occurs when the dialog is closed.
        /// </summary>
        internal event EventHandler<EventArgs>? CloseRequested;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the background color of the dialog container.
        /// </summary>
        internal Color ComboBoxDialogContainerBackgroundColor
        {
            // Write-only: with no getter, the stored value can be read back only through GetValue
            // on the private bindable property.
            set
            {
                // The propertyChanged callback runs only when the new colour differs from the
                // stored one. Writing the registered default before any other value therefore does
                // not call RaisePropertyChanged.
                SetValue(ComboBoxDialogContainerBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the corner radius of the dialog container.
        /// </summary>
        internal double ComboBoxDialogContainerCornerRadius
        {
            // The property is typed double, so an int passed here is widened before it reaches
            // SetValue.
            set
            {
                // The bindable property is registered with a default of 0.0, not 0.
                // BindableProperty.Create rejects a default whose type does not match the declared
                // double type.
                SetValue(ComboBoxDialogContainerCornerRadiusProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the normal background color of the dialog list.
        /// </summary>
        internal Color ComboBoxDialogListNormalBackgroundColor
        {
            // The backing field puts the words in a different order (BackgroundNormalColor), but
            // it is registered under nameof(ComboBoxDialogListNormalBackgroundColor). Bindings
            // must use this property's name, not the field's.
            set
            {
                // Assigning a colour equal to the stored one leaves RaisePropertyChanged uncalled.
                SetValue(ComboBoxDialogListBackgroundNormalColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the selected background color of the dialog list.
        /// </summary>
        internal Color ComboBoxDialogListSelectedBackgroundColor
        {
            // This backing field also swaps its word order. The registered name still comes from
            // nameof on this property.
            set
            {
                // The default is the same literal as OkButtonTextColor, so a selected row and the
                // OK text match until either one is set.
                SetValue(ComboBoxDialogListBackgroundSelectedColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the normal text color of the dialog list.
        /// </summary>
        internal Color ComboBoxDialogListNormalTextColor
        {
            // The default is the same literal as the Cancel button's normal, hover and pressed
            // text colours.
            set
            {
                SetValue(ComboBoxDialogListNormalTextColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the selected text color of the dialog list.
        /// </summary>
        internal Color ComboBoxDialogListSelectedTextColor
        {
            // The default is the same literal as the container, the normal list background and
            // both normal button backgrounds. Until themed, selected text can look the same as
            // those surfaces.
            set
            {
                SetValue(ComboBoxDialogListSelectedTextColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text color of the OK button.
        /// </summary>
        internal Color OkButtonTextColor
        {
            // This is one of four OK text colours, one each for normal, hover, pressed and
            // disabled.
            set
            {
                // Normal, hover and pressed text all default to the same literal, so these states
                // look alike until a theme separates them.
                SetValue(OkButtonTextColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the hover text color of the OK button.
        /// </summary>
        internal Color OkButtonHoverTextColor
        {
            // The default matches OkButtonTextColor. Setting only one of the two makes hover
            // visibly differ.
            set
            {
                SetValue(OkButtonHoverTextColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the pressed text color of the OK button.
        /// </summary>
        internal Color OkButtonPressedTextColor
        {
            // The default matches the normal and hover text colours.
            set
            {
                SetValue(OkButtonPressedTextColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the disabled text color of the OK button.
        /// </summary>
        internal Color OkButtonDisabledTextColor
        {
            // Disabled is the only OK text state whose default differs from the other three.
            set
            {
                SetValue(OkButtonDisabledTextColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the border color of the OK button.
        /// </summary>
        internal Color OkButtonBorderColor
        {
            // The default literal is used for every OK and Cancel border colour. With thickness
            // defaulting to 0.0, no border shows until both are set.
            set
            {
                SetValue(OkButtonBorderColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the hover border color of the OK button.
        /// </summary>
        internal Color OkButtonHoverBorderColor
        {
            // Shares its default with OkButtonBorderColor.
            set
            {
                SetValue(OkButtonHoverBorderColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the pressed border color of the OK button.
        /// </summary>
        internal Color OkButtonPressedBorderColor
        {
            // Shares its default with the other OK border colours.
            set
            {
                SetValue(OkButtonPressedBorderColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the disabled border color of the OK button.
        /// </summary>
        internal Color OkButtonDisabledBorderColor
        {
            // Shares its default with the other OK border colours.
            set
            {
                SetValue(OkButtonDisabledBorderColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the border thickness of the OK button.
        /// </summary>
        internal double OkButtonBorderThickness
        {
            // The default is 0.0, so the border colours have no visible effect until this is
            // raised.
            set
            {
                // Equal values do not re-run RaisePropertyChanged, so reapplying the same
                // thickness costs only the comparison.
                SetValue(OkButtonBorderThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the hover border thickness of the OK button.
        /// </summary>
        internal double OkButtonHoverBorderThickness
        {
            // The default is 0.0, like every other border thickness in this dialog.
            set
            {
                SetValue(OkButtonHoverBorderThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the pressed border thickness of the OK button.
        /// </summary>
        internal double OkButtonPressedBorderThickness
        {
            // The default is 0.0.
            set
            {
                SetValue(OkButtonPressedBorderThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the disabled border thickness of the OK button.
        /// </summary>
        internal double OkButtonDisabledBorderThickness
        {
            // The default is 0.0.
            set
            {
                SetValue(OkButtonDisabledBorderThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the background color of the OK button.
        /// </summary>
        internal Color OkButtonBackgroundColor
        {
            // This is one of four OK background colours, one per state. Its default is the same
            // literal as the container background.
            set
            {
                SetValue(OkButtonBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the hover background color of the OK button.
        /// </summary>
        internal Color OkButtonHoverBackgroundColor
        {
            // Hover has its own default literal, distinct from both normal and pressed.
            set
            {
                SetValue(OkButtonHoverBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the pressed background color of the OK button.
        /// </summary>
        internal Color OkButtonPressedBackgroundColor
        {
            // Pressed and disabled backgrounds share one default literal, so these two states look
            // the same until themed.
            set
            {
                SetValue(OkButtonPressedBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the disabled background color of the OK button.
        /// </summary>
        internal Color OkButtonDisabledBackgroundColor
        {
            // Shares its default with OkButtonPressedBackgroundColor.
            set
            {
                SetValue(OkButtonDisabledBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the font size of the OK button.
        /// </summary>
        internal double OkButtonFontSize
        {
            // The default is 16.0, the same as CancelButtonFontSize, so both buttons match unless
            // one is set alone.
            set
            {
                SetValue(OkButtonFontSizeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the corner radius of the OK button.
        /// </summary>
        internal double OkButtonCornerRadius
        {
            // The default is DefaultCornerRadius, which is shared with CancelButtonCornerRadius.
            set
            {
                // Like every setter here, this triggers the same parameterless
                // RaisePropertyChanged call, whichever style changed.
                SetValue(OkButtonCornerRadiusProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text color of the Cancel button.
        /// </summary>
        internal Color CancelButtonTextColor
        {
            // The Cancel button mirrors the OK button's property set. Only the text defaults
            // differ: they reuse the normal list text literal instead of the OK colour.
            set
            {
                SetValue(CancelButtonTextColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the hover text color of the Cancel button.
        /// </summary>
        internal Color CancelButtonHoverTextColor
        {
            // Shares its default with CancelButtonTextColor.
            set
            {
                SetValue(CancelButtonHoverTextColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the pressed text color of the Cancel button.
        /// </summary>
        internal Color CancelButtonPressedTextColor
        {
            // Shares its default with CancelButtonTextColor.
            set
            {
                SetValue(CancelButtonPressedTextColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the disabled text color of the Cancel button.
        /// </summary>
        internal Color CancelButtonDisabledTextColor
        {
            // Uses the same default literal as OkButtonDisabledTextColor.
            set
            {
                SetValue(CancelButtonDisabledTextColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the border color of the Cancel button.
        /// </summary>
        internal Color CancelButtonBorderColor
        {
            // The default matches every other border colour in this dialog. Nothing shows while
            // the thickness stays 0.0.
            set
            {
                SetValue(CancelButtonBorderColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the hover border color of the Cancel button.
        /// </summary>
        internal Color CancelButtonHoverBorderColor
        {
            // Shares its default with CancelButtonBorderColor.
            set
            {
                SetValue(CancelButtonHoverBorderColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the pressed border color of the Cancel button.
        /// </summary>
        internal Color CancelButtonPressedBorderColor
        {
            // Shares its default with the other Cancel border colours.
            set
            {
                SetValue(CancelButtonPressedBorderColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the disabled border color of the Cancel button.
        /// </summary>
        internal Color CancelButtonDisabledBorderColor
        {
            // Shares its default with the other Cancel border colours.
            set
            {
                SetValue(CancelButtonDisabledBorderColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the border thickness of the Cancel button.
        /// </summary>
        internal double CancelButtonBorderThickness
        {
            // The default is 0.0, so the Cancel border colours have no visible effect until this
            // is raised.
            set
            {
                SetValue(CancelButtonBorderThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the hover border thickness of the Cancel button.
        /// </summary>
        internal double CancelButtonHoverBorderThickness
        {
            // The default is 0.0.
            set
            {
                SetValue(CancelButtonHoverBorderThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the pressed border thickness of the Cancel button.
        /// </summary>
        internal double CancelButtonPressedBorderThickness
        {
            // The default is 0.0.
            set
            {
                SetValue(CancelButtonPressedBorderThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the disabled border thickness of the Cancel button.
        /// </summary>
        internal double CancelButtonDisabledBorderThickness
        {
            // The default is 0.0.
            set
            {
                SetValue(CancelButtonDisabledBorderThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the background color of the Cancel button.
        /// </summary>
        internal Color CancelButtonBackgroundColor
        {
            // The defaults for all four Cancel backgrounds match the OK button's, state by state.
            set
            {
                SetValue(CancelButtonBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the hover background color of the Cancel button.
        /// </summary>
        internal Color CancelButtonHoverBackgroundColor
        {
            // Uses the same default literal as OkButtonHoverBackgroundColor.
            set
            {
                SetValue(CancelButtonHoverBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the pressed background color of the Cancel button.
        /// </summary>
        internal Color CancelButtonPressedBackgroundColor
        {
            // Pressed and disabled share one default literal.
            set
            {
                SetValue(CancelButtonPressedBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the disabled background color of the Cancel button.
        /// </summary>
        internal Color CancelButtonDisabledBackgroundColor
        {
            // Shares its default with CancelButtonPressedBackgroundColor.
            set
            {
                SetValue(CancelButtonDisabledBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the font size of the Cancel button.
        /// </summary>
        internal double CancelButtonFontSize
        {
            // The default is 16.0, matching OkButtonFontSize.
            set
            {
                SetValue(CancelButtonFontSizeProperty, value);
            }
        }

        /// <summary>
        ///  Gets or sets the corner radius of the Cancel button.
        /// </summary>
        internal double CancelButtonCornerRadius
        {
            // The default is DefaultCornerRadius, which is shared with the OK button.
            set
            {
                SetValue(CancelButtonCornerRadiusProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxFormFieldListDialog" /> class.
        /// </summary>
        /// <param name="comboBoxField">The combox form field to use.</param>
        /// <param name="viewerHeight">The height of the viewer.</param>
        internal ComboBoxFormFieldListDialog(ComboBoxFormField comboBoxField, double viewerHeight)
        {
        }

        #region Private Methods

        /// <summary>
        /// This method occurs when text color is changed.
        /// </summary>
        /// <param name="sender">The Sender value.</param>
        /// <param name="e">The event arguments.</param>
        private void RadioButton_BindingContextChanged(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Call when formListItem property is changed.
        /// </summary>
        /// <param name="sender">The Sender value.</param>
        /// <param name="e">The PropertyChanged event arguments.</param>
        private void FormListItem_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Handles the ItemTapped event of the ListView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemTappedEventArgs"/> instance containing the event data.</param>
        private void ListView_ItemTapped(object? sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
        }

        /// <summary>
        /// Executes the OK command.
        /// </summary>
        private void ExecuteOkCommand()
        {
        }

        /// <summary>
        /// Called when cancel button is tapped.
        /// </summary>
        /// <param name="sender">The Sender value.</param>
        /// <param name="e">The event arguments.</param>
        private void CancelButton_Clicked(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resets the button style on close.
        /// </summary>
        /// <param name="button">The button to be reset.</param>
        protected void ResetButtonStyleOnClose(object button)
        {
        }

        /// <summary>
        /// Raise CloseRequested event.
        /// </summary>
        private void Close()
        {
        }

        /// <summary>
        /// Apply dynamic styles for combo box dialog to reflect theme changes.
        /// </summary>
        private void ApplyDynamicStyles()
        {
        }

        /// <summary>
        /// Apply control theme properties for combo box field dialog.
        /// </summary>
        /// <param name="oldTheme">Old control theme.</param>
        /// <param name="newTheme">New control theme.</param>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        /// <summary>
        /// Apply common theme properties for combo box field dialog.
        /// </summary>
        /// <param name="oldTheme">Old common theme.</param>
        /// <param name="newTheme">New common theme.</param>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        #endregion

    }

    /// <summary>
    /// List item for the drop down menu.
    /// </summary>
    internal partial class FormListItem : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Represents whether this is selected or not.
        /// </summary>
        private bool isChecked;

        #endregion

        #region Private Fields

        /// <summary>
        /// Gets or sets the title of the list item.
        /// </summary>
        private string? title;

        #endregion

        #region Internal Properties
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title { get => title; set => title = value; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FormListItem"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="isChecked">The value indicating whether this is checked.</param>
        public FormListItem(string title, bool isChecked)
        {
            // The fields are written directly, not through the setters, so construction raises no
            // PropertyChanged event.
            this.title = title;
            // The initial checked state comes only from the caller. Nothing here keeps other items
            // unchecked.
            this.isChecked = isChecked;
        }

        #region Public Properties
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="FormListItem"/> is checked.
        /// </summary>
        public bool IsChecked { get => isChecked; set => isChecked = value; }


        #endregion
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        /// <param name="propertyName">A name of a property.</param>
        private void OnPropertyChanged(string propertyName)
        {
        }
    }
}
