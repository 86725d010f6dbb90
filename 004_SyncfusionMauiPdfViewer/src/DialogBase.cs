using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.PdfViewer.Internal;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the dialog base class.
    /// </summary>
    internal partial class DialogBase : SemiTransparentBackgroundView, IKeyboardListener
    {
        /// <summary>
        /// Represents the title label of dialog.
        /// </summary>
        Label? _titleLabel;        

        /// <summary>
        /// Represents dialog view.
        /// </summary>
        Grid? _dialog;

        /// <summary>
        /// Represents dialog content view.
        /// </summary>
        Border? _dialogContent;

        /// <summary>
        /// Represents the close button of dialog.
        /// </summary>
        Button? _closeButton;

        /// <summary>
        /// Gets or sets the title label of dialog.
        /// </summary>
        internal Label? TitleLabel { get => _titleLabel; set => _titleLabel = value; }

        /// <summary>
        /// Gets or sets the dialog.
        /// </summary>
        internal Grid? Dialog { get => _dialog; set => _dialog = value; }

        /// <summary>
        /// Occurs when dialog is closing.
        /// </summary>
        internal event EventHandler<EventArgs>? CloseRequested;

        /// <summary>
        /// Gets or sets whether any dialog is open.
        /// </summary>
        internal static bool IsAnyDialogOpen { get; set; }

        /// <summary>
        /// To set the dialog background color.
        /// </summary>
        internal Color NormalBackgroundColor
        {
            // Requires the dialog grid, which CreateDialog builds; the BackgroundContent setter
            // calls it.
            set
            {
                _dialog!.BackgroundColor = value;
            }
        }

        string? _title;
        /// <summary>
        /// Gets or sets the title of dialog.
        /// </summary>
        internal new string? Title
        {
            get { return _title; }
            set
            {
                _title = value;
                // The title label and close button are built on the first title assignment; later
                // assignments only change the label text.
                if (_titleLabel == null)
                {
                    // CloseButton stays null until this runs, so anything using CloseButton needs
                    // a title set first.
                    CreateTitle();
                }
                _titleLabel!.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the background content of dialog.
        /// </summary>
        internal Border? BackgroundContent
        {
            get => _dialogContent;
            set
            {
                _dialogContent = value;
                // Every assignment rebuilds the dialog grid, replacing the previous grid and
                // whatever was added to it.
                CreateDialog();
            }
        }

        /// <summary>
        /// Gets or sets the close button of dialog.
        /// </summary>
        internal Button? CloseButton { get => _closeButton; set => _closeButton = value; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogBase"/> class.
        /// </summary>
        internal DialogBase()
        {
            // Keeps the dialog centred in its parent on both axes.
            HorizontalOptions = LayoutOptions.Center;
            VerticalOptions = LayoutOptions.Center;
        }

        /// <summary>
        /// Handles the parent changed event.
        /// </summary>
        protected override void OnParentChanged()
        {
            base.OnParentChanged();
            // A null parent means the dialog was removed from view. If no title was ever set the
            // close button is null, and the type check in ResetButtonStyleOnClose skips it.
            if (this.Parent == null)
            {
                this.ResetButtonStyleOnClose(_closeButton!);
            }
        }

        /// <summary>
        /// To create dialog.
        /// </summary>
        internal virtual void CreateDialog()
        {
            // Black shadow cast 4 units downward with a blur radius of 40.
            var grid = new Grid
            {
                Shadow = new Microsoft.Maui.Controls.Shadow
                {
                    Brush = new SolidColorBrush(Colors.Black),
                    Offset = new Point(0, 4),
                    Radius = 40
                }
            };
            // The grid holds the content border, which derived classes or AddBody fill, and is
            // the dialog's content.
            if (_dialogContent != null)
                grid.Children.Add(_dialogContent);
            _dialog = grid;
            Content = grid;
        }

        /// <summary>
        /// To handle close button clicked event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        void CloseButton_Clicked(object? sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// To create title.
        /// </summary>
        void CreateTitle()
        {
            _titleLabel = new Label
            {
                Margin = new Thickness(10, 8, 10, 8),
                HorizontalOptions = LayoutOptions.Start
            };

            // These fixed values apply until the theme resources bound below resolve.
            var button = new Button
            {
                WidthRequest = 40,
                HeightRequest = 40,
                FontSize = 13,
                BorderWidth = 0,
                FontFamily = "Roboto-Bold",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Text = "\ue700",
                BackgroundColor = Colors.Transparent,
                Margin = new Thickness(0),
                Padding = new(0, 0, 10, 0)
            };

            // Theme margin and padding replace the fixed Margin and Padding given above.
            button.SetDynamicResource(Button.MarginProperty, nameof(PdfViewerThemeKeys.CloseButtonMargin));
            button.SetDynamicResource(Button.PaddingProperty, nameof(PdfViewerThemeKeys.CloseButtonPadding));
            button.SetDynamicResource(Button.FontFamilyProperty, nameof(PdfViewerThemeKeys.CloseButtonIconFontFamily));

            button.SetDynamicResource(Button.BackgroundColorProperty, nameof(PdfViewerThemeKeys.CloseButtonBackgroundColor));
            button.SetDynamicResource(Button.BorderWidthProperty, nameof(PdfViewerThemeKeys.CloseButtonIconBorderThickness));
            button.SetDynamicResource(Button.BorderColorProperty, nameof(PdfViewerThemeKeys.CloseButtonIconBorderColor));

            button.SetDynamicResource(Button.CornerRadiusProperty, nameof(PdfViewerThemeKeys.CloseButtonCornerRadius));
            button.SetDynamicResource(Button.TextColorProperty, nameof(PdfViewerThemeKeys.CloseButtonIconForegroundColor));
            button.SetDynamicResource(Button.FontSizeProperty, nameof(PdfViewerThemeKeys.CloseButtonIconSize));

            // Assigned through the property so derived classes reach the same button.
            CloseButton = button;
            CloseButton.Clicked += CloseButton_Clicked;
            // The title takes the remaining width and the close button only its own width. The
            // header is at least 54 high.
            var stackLayout = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Fill,
                MinimumHeightRequest = 54,
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto)
                },
                Children = { _titleLabel, CloseButton }
            };

            Grid.SetColumn(_titleLabel, 0);
            Grid.SetColumn(CloseButton, 1);

            // AddBody does nothing until both the dialog grid and the content border exist, so a
            // title set earlier is never placed.
            this.AddBody(stackLayout);
        }

        /// <summary>
        /// Removes the child at row.
        /// </summary>
        /// <param name="rowIndex">The row index.</param>
        internal void RemoveChildAtRow(int rowIndex)
        {
            if (this._dialog != null)
            {
                // Only the first child whose Grid.Row equals rowIndex is removed.
                this._dialog.Children.Remove(this._dialog?.Children.Select(x => (View)x).FirstOrDefault(x => x.GetValue(Grid.RowProperty).Equals(rowIndex)));
            }
        }

        /// <summary>
        /// To add body.
        /// </summary>
        /// <param name="view"> view to be added</param>
        internal virtual void AddBody( View view)
        {
            // Without a dialog grid the view is dropped silently.
            if (_dialog == null)
                return;
            // A Border holds one view, so this replaces any earlier content, including the title
            // header.
            if(_dialogContent!=null)
                _dialogContent.Content = view;
        }

        /// <summary>
        /// To add footer options.
        /// </summary>
        /// <param name="buttons"> buttons to be added.</param>
        /// <param name="extraMargin"> extraMargin</param>
        internal virtual void AddFooterOptions(List<Button> buttons, Thickness extraMargin = default)
        {
            this.buttons = new List<View>(buttons);
        }

        /// <summary>
        /// To reset the button style on close
        /// </summary>
        /// <param name="button">button</param>
        protected void ResetButtonStyleOnClose(object button)
        {
            // Null or non-button arguments are ignored.
            if (button is Button)
            {
                ((Button)button).BackgroundColor = Colors.Transparent;
            }
        }

        /// <summary>
        /// To handle close request.
        /// </summary>
        protected virtual void OnClose()
        {
        }

        /// <summary>
        /// To close the dialog.
        /// </summary>
        protected internal void Close()
        {
            // OnClose runs before CloseRequested, so derived cleanup is finished before any
            // listener reacts.
            OnClose();
            CloseRequested?.Invoke(this, EventArgs.Empty);
        }

        #region IKeyboardListener Implementation

        /// <summary>
        /// Handles the keydown event.
        /// </summary>
        /// <param name="args">The args.</param>
        public void OnKeyDown(KeyEventArgs args) 
        {
            // Only Escape closes the dialog. Other keys, and all key-up events, are ignored.
            if (args.Keys == KeyboardKeys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Handles the keyup event.
        /// </summary>
        /// <param name="args">The args.</param>
        public void OnKeyUp(KeyEventArgs args)
        {
        }
        #endregion  
    }
}
