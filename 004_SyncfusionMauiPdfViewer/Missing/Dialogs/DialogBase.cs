using System;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.PdfViewer.Internal;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The viewer the dialogs belong to, and the popup the password, page navigation and page
    /// navigation error dialogs open as: a header over their content and their buttons under it.
    /// </summary>
    internal partial class DialogBase
    {
        bool isOpen;

        List<View>? buttons;

        View? header;

        /// <summary>
        /// Gets or sets the viewer that shows the dialog.
        /// </summary>
        internal CalvaRo? ParentView { get; set; }

        /// <summary>
        /// Gets the buttons of the popup, in the order they stand in its footer; the first is the
        /// one that accepts. They are made by <see cref="CreateButtons"/> on first use.
        /// </summary>
        internal List<View> Buttons => this.buttons ??= this.CreateButtons();

        /// <summary>
        /// Gets the header of the popup: a "title" label and a "closeButton" label that closes it,
        /// found by those names. It is made on first use.
        /// </summary>
        internal View Header => this.header ??= this.CreateHeader();

        /// <summary>
        /// Gets or sets whether the dialog is shown as a popup. Opening lays the header over the
        /// content and the buttons under it; closing an open dialog hides it and raises
        /// CloseRequested. Closing does not call OnClose.
        /// </summary>
        internal bool IsOpen
        {
            get => this.isOpen;
            set
            {
                bool wasOpen = this.isOpen;
                this.isOpen = value;
                IsAnyDialogOpen = value;
                this.IsVisible = value;
                if (value)
                {
                    this.ControlTemplate ??= new ControlTemplate(this.CreatePopupFrame);
                }
                else if (wasOpen)
                {
                    this.CloseRequested?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Makes the buttons of the popup. A dialog without buttons has none.
        /// </summary>
        protected virtual List<View> CreateButtons() => new List<View>();

        /// <summary>
        /// A footer button of the popup, styled like the dialogs' other buttons.
        /// </summary>
        protected static Button CreatePopupButton(string text) => new Button
        {
            Text = text,
            WidthRequest = 75,
            Margin = new Thickness(5),
            BackgroundColor = Colors.Transparent,
        };

        /// <summary>
        /// Gives the element a scope of names in which its descendants are found by name.
        /// </summary>
        protected static void RegisterNames(Element scopeRoot, params (string Name, Element Element)[] names)
        {
            INameScope scope = new NameScope();
            NameScope.SetNameScope(scopeRoot, scope);
            foreach (var (name, element) in names)
            {
                scope.RegisterName(name, element);
            }
        }

        View CreateHeader()
        {
            var title = new Label
            {
                Margin = new Thickness(16, 12, 8, 8),
                FontSize = 17,
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center,
            };
            var close = new Label
            {
                Text = "\ue700",
                FontSize = 13,
                Margin = new Thickness(8, 12, 16, 8),
                VerticalTextAlignment = TextAlignment.Center,
            };
            close.SetDynamicResource(Label.FontFamilyProperty, nameof(PdfViewerThemeKeys.CloseButtonIconFontFamily));
            close.SetDynamicResource(Label.TextColorProperty, nameof(PdfViewerThemeKeys.CloseButtonIconForegroundColor));
            close.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // As the dialogs' cancel buttons do: the dialog is reset, then closed.
                    this.OnClose();
                    this.IsOpen = false;
                }),
            });
            var grid = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
            };
            grid.Add(title, 0, 0);
            grid.Add(close, 1, 0);
            RegisterNames(grid, ("title", title), ("closeButton", close));
            return grid;
        }

        /// <summary>
        /// The frame of the popup: the header, the dialog's content and a footer of its buttons.
        /// </summary>
        View CreatePopupFrame()
        {
            var footer = new HorizontalStackLayout { HorizontalOptions = LayoutOptions.End, Margin = new Thickness(8, 4, 8, 8) };
            foreach (var button in this.Buttons)
            {
                footer.Children.Add(button);
            }

            var frame = new Grid
            {
                RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) },
            };
            frame.Add(this.Header, 0, 0);
            frame.Add(new ContentPresenter(), 0, 1);
            frame.Add(footer, 0, 2);
            return new Border
            {
                Content = frame,
                BackgroundColor = Colors.White,
                StrokeThickness = 0,
                StrokeShape = new RoundRectangle { CornerRadius = 8 },
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
        }
    }
}
