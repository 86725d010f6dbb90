/*
 * Hosts a native text input for a PDF text form field. The constructor picks an Editor for
 * multiline fields or an Entry otherwise, copies the text, alignment, colors, font and bounds from
 * the field, and adds the input as a child. Each size allocation copies the new size to the input,
 * and a BackColor change updates its background. Losing focus writes the typed text into the field
 * and saves it. Dispose clears the children and then detaches the field handler through the base
 * class.
 */
using Graphics = Microsoft.Maui.Graphics;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a class that is used to draw TextBox widget.
    /// </summary>
    internal class TextBoxWidgetView : FormWidgetView
    {

        #region Fields

        /// <summary>
        /// Created in the constructor and never cleared by this class, so RemoveFocus and the focus
        /// handlers can dereference it.
        /// </summary>
        private InputView? textInputView;
        
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxWidgetView"/> class.
        /// </summary>
        /// <param name="widget">The widget.</param>
        internal TextBoxWidgetView(FormWidget widget) : base(widget)
        {
            // The input is built here so that it exists before the first size allocation copies
            // sizes onto it.
            Initialize();
        }

        #endregion

        #region override methods

        /// <summary>
        /// Raises on size allocated.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Sizes are copied to the input view on every allocation.
            if (this.textInputView!=null)
            {
                textInputView.WidthRequest = (float)width;
                textInputView.HeightRequest = (float)height;
            }
         
        }
        internal override void OnFieldPropertyChanged(string propertyName)
        {                        
            base.OnFieldPropertyChanged(propertyName);
            if (propertyName == "BackColor")
            {
                if (this.textInputView != null)
                {
                    this.textInputView.BackgroundColor = (Widget.Field as TextFormField)!.BackColor;
                }
            }
        }        

        internal void RemoveFocus()
        {
            textInputView!.Unfocus();
        }

        #endregion

        #region Private method

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            var textField = (Widget.Field as TextFormField);
            this.Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Colors.Transparent),
            };

            if (textField!.IsMultiLine)
            {
                // Multiline fields use an Editor that grows with its text and is at least 32 tall.
                // PDF Left maps to Start, Right to End, and any other alignment to Center.
                this.textInputView = new Editor 
                { 
                    AutoSize = EditorAutoSizeOption.TextChanges,
                    MinimumHeightRequest = 32,
                    WidthRequest = Widget.Field.Bounds.Width,
                    HeightRequest = Widget.Field.Bounds.Height,
                    Text = textField.Text,
                    HorizontalTextAlignment = textField.TextAlignment == PdfTextAlignment.Left ? TextAlignment.Start : 
                    (textField.TextAlignment == PdfTextAlignment.Right? TextAlignment.End : TextAlignment.Center),
                    TextColor = textField.ForeColor,
                    Keyboard = Keyboard.Text,
                    FontFamily = Widget.Field.Font.Name,
                    FontSize = Widget.Field.Font.Size,                    
                    BackgroundColor = Colors.Transparent,
                    TextTransform = textField.DataChars > 0 ? TextTransform.None : TextTransform.None,
                };       
            }
            else
            {
                // Single-line fields use an Entry. When DataChars is set, the width is spread
                // evenly across the characters; for example, a width of 100 with 5 data chars
                // gives a spacing of 20. A MaxLength of 0 or less means no limit.
                this.textInputView = new Entry 
                {
                    MinimumHeightRequest = 32,
                    CharacterSpacing = textField.DataChars > 0 ? Widget.Field.Bounds.Width / textField.DataChars : 0,
                    WidthRequest = Widget.Field.Bounds.Width,
                    HeightRequest = Widget.Field.Bounds.Height,
                    Text = textField.Text,
                    MaxLength = textField.MaxLength > 0 ? textField.MaxLength : int.MaxValue,
                    HorizontalTextAlignment = textField.TextAlignment == PdfTextAlignment.Left ? TextAlignment.Start :
                    (textField.TextAlignment == PdfTextAlignment.Right ? TextAlignment.End : TextAlignment.Center),
                    TextColor = textField.ForeColor,
                    Keyboard = Keyboard.Text,
                    FontFamily = Widget.Field.Font.Name,                    
                    Style = Application.Current?.Resources.TryGetValue("FormItemEntry", out var style) == true ? (Style)style : null!,
                    FontSize = Widget.Field.Font.Size
                };
            }
            this.Add(textInputView);
            textInputView.Focused += TextInputView_Focused;
            textInputView.Unfocused += TextInputView_Unfocused;
        }

        private void TextInputView_Focused(object? sender, FocusEventArgs e)
        {
            // The field's font name is applied again each time the input gains focus.
            textInputView!.FontFamily = this.Widget.Field.Font.Name;
        }

        private void TextInputView_Unfocused(object? sender, FocusEventArgs e)
        {
            // The sender is cast to an Editor or an Entry according to IsMultiLine, which matches
            // the type chosen in Initialize.
            var textField = Widget.Field as TextFormField;
            if (textField!.IsMultiLine)
            {
                textField.IntermediateText = (sender as Editor)!.Text;
            }
            else
            {
                textField.IntermediateText = (sender as Entry)!.Text;
            }        
            // Save passes Text to SetPropertyValues only when Text is not null.
            textField.Save();
        }

        #endregion

        #region Dispose

        internal void Dispose()
        {            
            // The children are cleared before the base class detaches the field's PropertyChanged
            // handler.
            this.Children.Clear();
            base.Dispose();
        }
        #endregion
    }
}
