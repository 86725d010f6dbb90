using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The text box of the password and page navigation dialogs: an entry in a border, with an
    /// error line under it that shows while <see cref="HasError"/> is set.
    /// </summary>
    internal partial class DialogEntry : Entry
    {
        internal static readonly BindableProperty HasErrorProperty =
            BindableProperty.Create(nameof(HasError), typeof(bool), typeof(DialogEntry), false);

        internal static readonly BindableProperty ErrorTextProperty =
            BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(DialogEntry), string.Empty);

        internal static readonly BindableProperty ContentBorderStrokeProperty =
            BindableProperty.Create(nameof(ContentBorderStroke), typeof(Color), typeof(DialogEntry), Colors.Gray,
                propertyChanged: (bindable, oldValue, newValue) => ((DialogEntry)bindable).UpdateContentBorder());

        /// <summary>
        /// Gets or sets whether the error line shows.
        /// </summary>
        internal bool HasError
        {
            get => (bool)this.GetValue(HasErrorProperty);
            set => this.SetValue(HasErrorProperty, value);
        }

        /// <summary>
        /// Gets or sets the text of the error line.
        /// </summary>
        internal string ErrorText
        {
            get => (string)this.GetValue(ErrorTextProperty);
            set => this.SetValue(ErrorTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the colour of the border round the entry.
        /// </summary>
        internal Color ContentBorderStroke
        {
            get => (Color)this.GetValue(ContentBorderStrokeProperty);
            set => this.SetValue(ContentBorderStrokeProperty, value);
        }

        /// <summary>
        /// Gets or sets the template the error line is made from.
        /// </summary>
        internal DataTemplate ErrorTextTemplate { get; set; } = new DataTemplate(() => new Label
        {
            FontSize = 12,
            TextColor = Color.FromArgb("#B3261E"),
            Margin = new Microsoft.Maui.Thickness(4, 2, 0, 0),
        });

        /// <summary>
        /// The entry in its border, over the error line made from <see cref="ErrorTextTemplate"/>.
        /// </summary>
        internal View CreateLayout()
        {
            var border = new Border { Content = this, StrokeThickness = 1, Padding = new Microsoft.Maui.Thickness(8, 0) };
            var errorLabel = (Label)this.ErrorTextTemplate.CreateContent();
            errorLabel.SetBinding(Label.TextProperty, new Binding(nameof(this.ErrorText), source: this));
            errorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(this.HasError), source: this));
            this.UpdateContentBorder();
            return new VerticalStackLayout { Children = { border, errorLabel } };
        }

        void UpdateContentBorder()
        {
            if (this.Parent is Border border)
            {
                border.Stroke = this.ContentBorderStroke;
            }
        }
    }
}
