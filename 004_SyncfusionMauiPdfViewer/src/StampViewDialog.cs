/*
 * Builds a swipe-up panel whose content is a grid holding a two-tab view. The first tab lists
 * standard stamp items and the second lists custom ones, and each item is drawn by a new
 * StampViewImage whose flag marks it custom or not. The constructor stores the viewer reference;
 * CreateStampViewDialog then builds the tabs, wires the list events and binds each list to
 * StampsData once. Write-only setters feed a set of bindable color properties, and only the
 * background and the list selection background are pushed onto the view when they change. Every
 * size change sends the tab view back to its first tab.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.PdfViewer.Helper;
using Syncfusion.Maui.TabView;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.PdfViewer
{
    internal class StampViewDialog : SwipeUpView,Syncfusion.Maui.Themes.IThemeElement
    {
        /// <summary>
        /// Created in CreateStampViewDialog and read again by the SizeChanged handler, which can
        /// only run after construction.
        /// </summary>
        private SfTabView? tabView;
        
        private StampsData? stampsData;

        private StandardStamps? editableStamp;

        private bool isAddedInView;

        /// <summary>
        /// Viewer passed to the constructor; the item templates hand it to every StampViewImage
        /// they create.
        /// </summary>
        private CalvaRo pdfViewer;

        private StampType stampType;

        private StandardStamps? customStampData;

        private bool customStamp;

        /// <summary>
        /// Headers of the two tabs, read when CreateStampViewDialog adds the tab items. As field
        /// initializers, they are set before the constructor body runs.
        /// </summary>
        private string? standardStampText = "Standard Stamps";
        
        private string? customStampText = "Custom Stamps";

        // Bindable properties
        private static readonly BindableProperty StampViewDialogBackgroundColorProperty = BindableProperty.Create(
           nameof(StampViewDialogBackgroundColor),
           typeof(Color),
           typeof(StampViewDialog),
           defaultValueCreator: bindable => Color.FromArgb("#FFFFFFFF"),
           propertyChanged: (bindable, oldvalue, newvalue) =>
           {
               // The pattern test skips a null value, so a null color leaves the current
               // background as it is.
               if (bindable is StampViewDialog stampViewDialog && newvalue is Color)
               {
                   stampViewDialog.BackgroundColor = (Color)newvalue;
               }
           });

        private static readonly BindableProperty StampViewDialogTextColorProperty = BindableProperty.Create(
           nameof(StampViewDialogTextColor),
           typeof(Color),
           typeof(StampViewDialog),
           defaultValueCreator: bindable => Colors.Transparent,
           propertyChanged: (bindable, oldvalue, newvalue) =>
           {
           });

        private static readonly BindableProperty StampViewTabViewSelectedTabTextColorProperty = BindableProperty.Create(
           nameof(StampViewTabViewSelectedTabTextColor),
           typeof(Color),
           typeof(StampViewDialog),
           defaultValueCreator: bindable => Color.FromArgb("#007AFF"),
           propertyChanged: (bindable, oldvalue, newvalue) =>
           {
           });

        private static readonly BindableProperty StampViewTabViewNormalTabTextColorProperty = BindableProperty.Create(nameof(StampViewTabViewNormalTabTextColor),
           typeof(Color),
           typeof(StampViewDialog),
           defaultValueCreator: bindable => Color.FromArgb("#4E4E4E"),
           propertyChanged: (bindable, oldvalue, newvalue) =>
           {
           });
        
        private static readonly BindableProperty CreateStampButtonBackgroundColorProperty = BindableProperty.Create(
           nameof(CreateStampButtonBackgroundColor),
           typeof(Color),
           typeof(StampViewDialog),
           defaultValueCreator: bindable => Colors.Transparent,
           propertyChanged: (bindable, oldvalue, newvalue) =>
           {
           });

        private static readonly BindableProperty CreateStampButtonTextColorProperty = BindableProperty.Create(
           nameof(CreateStampButtonTextColor),
           typeof(Color),
           typeof(StampViewDialog),
           defaultValueCreator: bindable => Color.FromArgb("#007AFF"),
           propertyChanged: (bindable, oldvalue, newvalue) =>
           {
           });

        private static readonly BindableProperty StampListViewSelectedItemBackgroundColorProperty = BindableProperty.Create(
           nameof(StampListViewSelectedItemBackgroundColor),
           typeof(Color),
           typeof(StampViewDialog),
           defaultValueCreator: bindable => Colors.Transparent,
           propertyChanged: (bindable, oldvalue, newvalue) =>
           {
               if (bindable is StampViewDialog stampViewDialog && newvalue is Color)
               {
                   // Both lists get the same selection color, so the standard and custom tabs
                   // highlight a chosen stamp alike.
                   stampViewDialog.StandardStampListView.SelectionBackground = (Color)newvalue;
                   stampViewDialog.CustomStampListView.SelectionBackground = (Color)newvalue;
               }
           });

        private static readonly BindableProperty CreateStampButtonLongPressedBackgroundColorProperty = BindableProperty.Create(
           nameof(CreateStampButtonLongPressedBackgroundColor),
           typeof(Color),
           typeof(StampViewDialog),
           defaultValueCreator: bindable => Color.FromArgb("#EEEFF5"),
           propertyChanged: (bindable, oldvalue, newvalue) =>
           {
           });

        private static readonly BindableProperty StampViewEditableStampSelectionBorderColorProperty = BindableProperty.Create(
           nameof(StampViewEditableStampSelectionBorderColor),
           typeof(Color),
           typeof(StampViewDialog),
           defaultValueCreator: bindable => Color.FromArgb("#0245FF"),
           propertyChanged: (bindable, oldvalue, newvalue) =>
           {
           });

        #region Properties

        internal SfListView StandardStampListView { get; set; }

        internal SfListView CustomStampListView { get; set; }

        /// <summary>
        /// Plain store with no change notice. The list views are not rebound when this is set,
        /// because their ItemsSource is read only inside CreateStampViewDialog.
        /// </summary>
        internal StampsData StampsData {
            get {
                return this.stampsData;
            } 
            set
            {
                this.stampsData = value;
            }
                }

        /// <summary>
        /// This write-only setter and the ones below it in the region store into their fields
        /// without raising a property change.
        /// </summary>
        internal StandardStamps EditableStamp
        {
            set
            {
                this.editableStamp = value;
            }
        }

        internal bool IsAddedInView
        {
            set
            {
                this.isAddedInView = value;
            }
        }

        internal StampType StampType
        {
            set
            {
                this.stampType = value;
            }
        }

        internal StandardStamps CustomStampData
        {
            set
            {
                this.customStampData = value;
            }
        }

        internal bool CustomStamp
        {
            set
            {
                this.customStamp = value;
            }
        }
        #endregion

        /// <summary>
        /// The viewer is stored before the layout is built because the item templates read it each
        /// time they create a StampViewImage.
        /// </summary>
        internal StampViewDialog(CalvaRo pdfviewer) {
            this.BindingContext = this;
            pdfViewer = pdfviewer;
            this.PropertyChanged += StampViewDialog_PropertyChanged;
            this.CreateStampViewDialog();
        }

        private void StampViewDialog_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// MemberNotNull tells the compiler that both list view properties are assigned here. That
        /// lets the constructor finish without nullable warnings for them.
        /// </summary>
        [MemberNotNull(nameof(StandardStampListView), nameof(CustomStampListView))]
        private void CreateStampViewDialog()
        {
            // Runs before any child view exists; the two theme-change callbacks make the same
            // call.
            ApplyDynamicStyles();
            this.Content = new Grid();
            this.tabView = new SfTabView()
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            this.StandardStampListView = new SfListView();
            this.CustomStampListView = new SfListView();
            // Each template is a factory that the list view calls to create an item view, so every
            // row gets its own StampViewImage. The flag false marks standard stamps and true marks
            // custom ones.
            BindableLayout.SetItemTemplate(this.StandardStampListView, new DataTemplate(() =>
            {
                return new StampViewImage(this.pdfViewer, false);
            }));
            BindableLayout.SetItemTemplate(this.CustomStampListView, new DataTemplate(() =>
            {
                return new StampViewImage(this.pdfViewer, true);
            }));
            // The templates are stored through BindableLayout's attached property and read
            // straight back into ItemTemplate, which the list views use to draw their items.
            this.StandardStampListView.ItemTemplate = BindableLayout.GetItemTemplate(this.StandardStampListView);
            this.CustomStampListView.ItemTemplate = BindableLayout.GetItemTemplate(this.CustomStampListView);
            // Ten units of spacing on every side of each item in both lists.
            this.StandardStampListView.ItemSpacing = new Thickness(10, 10, 10, 10);
            this.CustomStampListView.ItemSpacing = new Thickness(10, 10, 10, 10);
            // StampsData is read through the null-conditional operator. If it has not been set
            // yet, both lists start with a null ItemsSource and show no items.
            this.StandardStampListView.ItemsSource = this.StampsData?.StandardStampItems;
            this.CustomStampListView.ItemsSource = this.StampsData?.CustomStampItems;
            // Only the custom list reacts to long presses, while both lists report taps to
            // separate handlers.
            this.CustomStampListView.ItemLongPress += this.CustomStampListView_ItemLongPress;
            this.StandardStampListView.ItemTapped += this.StandardStampsListView_ItemTapped;
            this.CustomStampListView.ItemTapped += this.CustomStampListView_ItemTapped;
            // Tab order fixes the indexes: standard stamps are tab 0 and custom stamps are tab 1.
            // The SizeChanged handler below relies on this when it selects index 0.
            tabView.Items.Add(new SfTabItem()
            {
                Header = standardStampText,
                Content = this.StandardStampListView
            });
            tabView.Items.Add(new SfTabItem()
            {
                Header = customStampText,
                Content = this.CustomStampListView
            });
            // The header and indicator backgrounds are transparent, which leaves the one-unit grey
            // stroke at the bottom as the only visible indicator line.
            this.tabView.HeaderBackground = new SolidColorBrush(Colors.Transparent);
            this.tabView.IndicatorPlacement = TabIndicatorPlacement.Bottom;
            this.tabView.IndicatorBackground = Colors.Transparent;
            // The -2 top margin lifts the tab view two units toward the panel's top edge. The grid
            // around it gets -10 left and right margins, so its content extends ten units past
            // each side of the panel.
            this.tabView.Margin = new Thickness(0, -2, 0, 0);
            this.tabView.IndicatorStrokeThickness = 1;
            ((Grid)this.Content).Children.Add(this.tabView);
            this.tabView.IndicatorStroke = Colors.Grey;
            ((Grid)this.Content).Margin = new Thickness(-10, 0, -10, 0);
            this.PropertyChanged += this.StampViewDialog_PropertyChanged;
            // Any size change selects the standard stamps tab again, so a tab the user chose does
            // not survive a resize.
            this.SizeChanged += (object? sender, EventArgs e) =>
            {
                tabView.SelectedIndex = 0;
            };
        }

        /// <summary>
        /// Each of these setters is a write-only wrapper over its bindable property. SetValue runs
        /// the property's changed callback only when the new value differs. Only the background and
        /// list-selection callbacks change the view; the other values stay in the property store.
        /// </summary>
        internal Color StampViewDialogBackgroundColor
        {
            set
            {
                this.SetValue(StampViewDialogBackgroundColorProperty, value);
            }
        }

        internal Color StampViewDialogTextColor
        {
            set
            {
                this.SetValue(StampViewDialogTextColorProperty, value);
            }
        }

        internal Color CreateStampButtonBackgroundColor
        {
            set
            {
                this.SetValue(CreateStampButtonBackgroundColorProperty, value);
            }
        }

        internal Color CreateStampButtonTextColor
        {
            set
            {
                this.SetValue(CreateStampButtonTextColorProperty, value);
            }
        }

        internal Color CreateStampButtonLongPressedBackgroundColor
        {
            set
            {
                this.SetValue(CreateStampButtonLongPressedBackgroundColorProperty, value);
            }
        }

        internal Color StampListViewSelectedItemBackgroundColor
        {
            set
            {
                this.SetValue(StampListViewSelectedItemBackgroundColorProperty, value);
            }
        }

        internal Color StampViewTabViewSelectedTabTextColor
        {
            set
            {
                this.SetValue(StampViewTabViewSelectedTabTextColorProperty, value);
            }
        }

        internal Color StampViewTabViewNormalTabTextColor
        {
            set
            {
                this.SetValue(StampViewTabViewNormalTabTextColorProperty, value);
            }
        }

        internal Color StampViewEditableStampSelectionBorderColor
        {
            set
            {
                this.SetValue(StampViewEditableStampSelectionBorderColorProperty, value);
            }
        }

        private void ApplyDynamicStyles()
        {
        }

        /// <inheritdoc/>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            // Both IThemeElement callbacks rerun the same styling step the dialog used when it was
            // built.
            this.ApplyDynamicStyles();
        }

        /// <inheritdoc/>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            this.ApplyDynamicStyles();
        }

        private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
        {
        }
        private void CustomStampListView_ItemLongPress(object? sender, ItemLongPressEventArgs e)
        {  
        }

        private void Button_Clicked(object? sender, EventArgs e)
        {
        }

        private void StandardStampsListView_ItemTapped(object? sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
        }

       private void CustomStampListView_ItemTapped(object? sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
        }
    }
}
