using System;
using System.ComponentModel;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.PdfViewer.Internal;
using Syncfusion.Maui.Themes;
using Microsoft.Maui.Devices;
#if ANDROID
using PlatformView = Android.Views.View;
#elif _WINDOWS
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Text;
using SkiaSharp;
using Microsoft.UI.Xaml.Controls.Primitives;
using PlatformView = Microsoft.UI.Xaml.FrameworkElement;
#elif __IOS__
using PlatformView = UIKit.UIView;
#elif MACCATALYST
using PlatformView = AppKit.NSView;
#endif

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the custom stamp dialog on mobile platform.
    /// </summary>
    internal class CustomStampDialogMobile : ContentView, IThemeElement
    {
        /// <summary>
        /// Represents the custom stamp dialog layout.
        /// </summary>
        CustomStampDialogLayout? _customStampDialogLayout;

        /// <summary>
        /// Back button of dialog.
        /// </summary>
        Button? _backButton;

        /// <summary>
        /// Apply button of dialog.
        /// </summary>
        Button? _applyButton;

        /// <summary>
        /// Represents the back button text color.
        /// </summary>
        Color? _backButtonTextColor;

        /// <summary>
        /// Represents the apply button text color.
        /// </summary>
        Color? _applyButtonTextColor;

        /// <summary>
        /// Represents whether the current platform is mac or windows.
        /// </summary>
        bool _isMacOrWindows;

        /// <summary>
        /// Represents the Bottom border of the dialog.
        /// </summary>
        BoxView? _dialogBottomBorder;

        /// <summary>
        /// Represents the pdf viewer ref.
        /// </summary>
        CalvaRo? _pdfviewer;

        /// <summary>
        /// Gets or sets whether the dialog is added in view.
        /// </summary>
        internal bool IsAddedInView { get; set; }

        /// <summary>
        /// Occurs when a custom stamp is created.
        /// </summary>
        internal event EventHandler<CustomStampEventArgs>? CustomStampCreated;

        /// <summary>
        /// Sets the custom stamp dialog layout.
        /// </summary>
        internal CustomStampDialogLayout customStampDialogLayout
        {
            set
            {
                _customStampDialogLayout = value;
            }
        }

        /// <summary>
        /// Represents the custom stamp dialog background color.
        /// </summary>
        internal Color CustomStampDialogBackgroundColor
        {
            set
            {
                Content!.BackgroundColor = value;
            }
        }

        /// <summary>
        /// Represents the Back Button Text Color.
        /// </summary>
        internal Color CustomStampBackButtonTextColor
        {
            set
            {
                _backButtonTextColor = value;
                _backButton!.TextColor = value;
            }
        }

        /// <summary>
        /// Represents the Apply Button Text Color.
        /// </summary>
        internal Color CustomStampApplyButtonTextColor
        {
            set
            {
                _applyButtonTextColor = value;
                _applyButton!.TextColor = value;
            }
        }

        /// <summary>
        /// Represents the Custom Text Entry Color.
        /// </summary>
        internal Color CustomStampDialogLayoutCustomEntryTextColor
        {
            set
            {
                _customStampDialogLayout!.CustomStampDialogLayoutCustomEntryTextColor = value;
            }
        }

        /// <summary>
        /// Represents the Custom Selected Color Button Highlight Color.
        /// </summary>
        internal Color CustomStampDialogLayoutSelectedColorButtonHighlightColor
        {
            set
            {
                _customStampDialogLayout!.CustomStampDialogLayoutSelectedColorButtonHighlightColor = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomStampDialogMobile"/> class.
        /// </summary>
        /// <param name="pdfviewer">Represents the pdf viewer reference.</param>
        internal CustomStampDialogMobile(CalvaRo pdfviewer)
        {
            _pdfviewer = pdfviewer;
            _pdfviewer!.PropertyChanged += StampDialogPropertyChanged;
            HorizontalOptions = LayoutOptions.Center;
            VerticalOptions = LayoutOptions.Center;
            _isMacOrWindows = this._pdfviewer.IsDesktopPlatform();
            BuildGrid();
        }

        /// <summary>
        /// Called when stamp dialog is opened.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/>.</param>
        private void StampDialogPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CalvaRo.IsStampDialogOpened))
            {
                this._customStampDialogLayout!.CustomStampDialogLayoutCustomEntryText = $"Signed by {this._pdfviewer!.CurrentUser}";
            }
        }

        /// <summary>
        /// Called when custom stamp dialog is opened, then build the dialog visual elements.
        /// </summary>
        private void BuildGrid()
        {
            if (this._pdfviewer!.CustomStampDialogLayout != null)
            {
                this._customStampDialogLayout = this._pdfviewer!.CustomStampDialogLayout;
            }
            else
            {
                this._customStampDialogLayout = new CustomStampDialogLayout(this._pdfviewer!);
            }

#pragma warning disable CA1416 // Validate platform compatibility
            this._customStampDialogLayout!.CustomStampCreated += (sender, e) => this.CustomStampCreated?.Invoke(this, e);
#pragma warning restore CA1416 // Validate platform compatibility

            _dialogBottomBorder = new BoxView
            {
                HorizontalOptions = LayoutOptions.Fill,
                CornerRadius = new CornerRadius(0, 0, this._isMacOrWindows ? 10 : 0, this._isMacOrWindows ? 10 : 0),
                HeightRequest = this._pdfviewer.IsDesktopPlatform() ? 58 : 49,
            };

            _dialogBottomBorder.SetDynamicResource(BoxView.ColorProperty!, nameof(PdfViewerThemeKeys.CustomStampDialogApplyButtonBackgroundColor));

            _backButton = new Button()
            {
                Padding = new Thickness(0),
                WidthRequest = 70,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = this._pdfviewer.IsDesktopPlatform() ? 38 : 29,
                FontSize = this._pdfviewer.IsDesktopPlatform() ? 15 : 12,
                FontFamily = "Roboto-Medium",
                Text = "Back"
            };

            if (this._isMacOrWindows)
            {
                _backButton.CornerRadius = 15;
            }

            _backButton.Clicked += BackButton_Clicked;

            _applyButton = new Button()
            {
                Padding = new Thickness(0),
                WidthRequest = 70,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = this._pdfviewer.IsDesktopPlatform() ? 38 : 29,
                FontSize = this._pdfviewer.IsDesktopPlatform() ? 15 : 12,
                FontFamily = "Roboto-Medium",
                Text = "Apply"
            };

            if (this._isMacOrWindows)
            {
                VerticalOptions = LayoutOptions.StartAndExpand;
                _backButton.CornerRadius = 15;
                _applyButton.CornerRadius = 15;
            }

            _applyButton.Clicked += ApplyButton_Clicked;

            if (this._isMacOrWindows)
            {
                _customStampDialogLayout.Padding = new Thickness(0, 0, 0, _pdfviewer.IsDesktopPlatform() ? 68 : 49);
            }

            Grid _contentGrid = new Grid()
            {
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(){Height = new GridLength(1,GridUnitType.Star)},
                    new RowDefinition(){Height = this._pdfviewer.IsDesktopPlatform() ? 58 : 49}
                },
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition() {Width = new GridLength(1, GridUnitType.Star)},
                    new ColumnDefinition() {Width = this._pdfviewer.IsDesktopPlatform() ? 100 : 80},
                    new ColumnDefinition() {Width = this._pdfviewer.IsDesktopPlatform() ? 16 : 10},
                    new ColumnDefinition() {Width = new GridLength(1, GridUnitType.Star)},
                    new ColumnDefinition() {Width = new GridLength(1, GridUnitType.Star)},
                    new ColumnDefinition() {Width = this._pdfviewer.IsDesktopPlatform() ? 101 : 82},
                    new ColumnDefinition() {Width = this._pdfviewer.IsDesktopPlatform() ? 16 : 10}
                }
            };

            _contentGrid.Add(this._customStampDialogLayout, 0, 0);
            _contentGrid.Add(_dialogBottomBorder, 0, 1);
            _contentGrid.Add(_backButton, 4, 1);
            _contentGrid.Add(_applyButton, 5, 1);
            Grid.SetColumnSpan(this._customStampDialogLayout, 7);
            Grid.SetColumnSpan(_dialogBottomBorder, 7);
            _contentGrid.SetDynamicResource(Grid.BackgroundColorProperty!, nameof(PdfViewerThemeKeys.CustomStampDialogBackgroundColor));
            Content = _contentGrid;
            ApplyDynamicStyles();
        }

        /// <summary>
        /// Handles the apply button click event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>.</param>
        private void ApplyButton_Clicked(object? sender, EventArgs e)
        {
            this._pdfviewer!.CreateCustomStampFromLayOut(this._customStampDialogLayout!.CustomStampDialogLayoutSelectedItemName);
            this._pdfviewer!.IsStampDialogOpened = false;
        }

        /// <summary>
        /// Handles the back button click event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>.</param>
        private void BackButton_Clicked(object? sender, EventArgs e)
        {
            if (this._pdfviewer!.PdfViewerCustomStampSettings.StampSource == StampSource.CustomFromLayOut)
            {
                this._pdfviewer!.IsStampDialogOpened = false;
            }
            else
            {
                this._pdfviewer!.PdfViewerCustomStampSettings.StampSource = StampSource.CustomFromLayOut;
                this._customStampDialogLayout!.CustomStampDialogLayoutGridSelected.CustomStampLayoutSelectedImage.Source = null;
                this._customStampDialogLayout!.CustomStampDialogLayoutGrid.IsVisible = true;
                this._customStampDialogLayout!.CustomStampDialogLayoutGridSelected.IsVisible = false;
                _backButton!.Text = "Back";
            }
        }

        /// <summary>
        /// Applies dynamic styles for the control on mobile.
        /// </summary>
        void ApplyDynamicStyles()
        {
            this._customStampDialogLayout!.ApplyDynamicStyles();
            _backButton!.SetDynamicResource(Button.TextColorProperty!, nameof(PdfViewerThemeKeys.CustomStampBackButtonTextColor));
            _applyButton!.SetDynamicResource(Button.BackgroundColorProperty!, nameof(PdfViewerThemeKeys.CustomStampDialogApplyButtonBackgroundColor));
            _applyButton!.SetDynamicResource(Button.TextColorProperty!, nameof(PdfViewerThemeKeys.CustomStampApplyButtonTextColor));
            _dialogBottomBorder!.SetDynamicResource(BoxView.ColorProperty!, nameof(PdfViewerThemeKeys.CustomStampDialogApplyButtonBackgroundColor));
            this.SetDynamicResource(BackgroundProperty, nameof(PdfViewerThemeKeys.SemiTransparentBackgroundColor));
            Content?.SetDynamicResource(BackgroundColorProperty, nameof(PdfViewerThemeKeys.CustomStampDialogBackgroundColor));
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                _backButton!.SetDynamicResource(Button.BackgroundColorProperty!, nameof(PdfViewerThemeKeys.CustomStampDialogBackgroundColor));
                _applyButton!.SetDynamicResource(Button.BackgroundColorProperty!, nameof(PdfViewerThemeKeys.CustomStampDialogApplyButtonBackgroundColor));
            }
        }

        /// <summary>
        /// Called when theme has been changed in PdfViewer.
        /// </summary>
        /// <param name="oldTheme">The old theme.</param>
        /// <param name="newTheme">The new theme.</param>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();
        }

        /// <summary>
        /// Called when theme has been changed in application level.
        /// </summary>
        /// <param name="oldTheme">The old theme.</param>
        /// <param name="newTheme">The new theme.</param>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();
        }
    }
}
