using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;


namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a class that is used to get/set properties of TextBox field.
    /// </summary>
    public partial class TextFormField : FormField
    {
        #region Fields

        /// <summary>
        /// Value of the Text field.
        /// </summary>
        string text;

        /// <summary>
        /// Alignment of the text which is present in the text field.
        /// </summary>
        readonly PdfTextAlignment textAlignment;

        /// <summary>
        /// Specifies whether the Text field is multiline.
        /// </summary>
        readonly bool isMultiLine;

        /// <summary>
        /// The maximum allowable number of characters for the Text field.
        /// </summary>
        readonly int maxLength;

        /// <summary>
        /// Specifies whether the Text field is to be imported as a password field. 
        /// </summary>
        readonly bool isPassword;

        /// <summary>
        /// Size of the font.
        /// </summary>
        readonly float fontSize;

        /// <summary>
        /// Specifies whether widget teext is scrollable or not.
        /// </summary>
        readonly bool isScrollable;
        #endregion

        #region  Properties

        /// <summary>
        /// Gets or sets the value of the Text field.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            // Text stores the value as given, then keeps PasswordText in step with it.
            get { return text; }
            set
            {
                text = value;
                // Once a mask exists, it is rebuilt with one "\0" per character. Because Length is
                // read here, the value must not be null on this path.
                if (PasswordText != null)
                {
                    // The mask always has the same length as the text. For example, "abc" gives
                    // three "\0" characters.
                    string? passwordText = string.Empty;
                    for (int i = 0; i < value.Length; i++)
                        passwordText += "\0";
                    PasswordText = passwordText;
                }
                else
                {
                    // With no mask held yet, the plain value is stored as PasswordText.
                    PasswordText = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets default text value of the field.
        /// </summary>
        string? defaultValue;

        /// <summary>
        /// Gets or sets import text value of the field.
        /// </summary>
        string? importValue;

        /// <summary>
        /// Gets Alignment of the text which is present in the text field.
        /// </summary>
        /// <value>The text alignment.</value>
        internal PdfTextAlignment TextAlignment
        {
            get { return textAlignment; }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is multi line.
        /// </summary>
        /// <value><c>true</c> if this instance is multi line; otherwise, <c>false</c>.</value>
        internal bool IsMultiLine
        {
            get { return isMultiLine; }
        }

        /// <summary>
        /// Gets The maximum allowable number of characters for the Text field 
        /// </summary>
        /// <value>The maximum length.</value>
        internal int MaxLength
        {
            get { return maxLength; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is password.
        /// </summary>
        /// <value><c>true</c> if this instance is password; otherwise, <c>false</c>.</value>
        internal bool IsPassword
        {
            get { return isPassword; }
        }

        /// <summary>
        /// Gets size of the font.
        /// </summary>
        /// <value>The size of the font.</value>
        internal float FontSize
        {
            get { return fontSize; }
        }

        /// <summary>
        /// Gets a value indicating whether the widget text is scrollable or not.
        /// </summary>
        /// <value>Whether the text is scrollable or not.</value>
        internal bool IsScrollable
        {
            get { return isScrollable; }
        }

        #endregion

        #region Override Methods
        /// <summary>
        /// Updates the imported value.
        /// </summary>
        internal override void UpdateImportedValue()
        {
            // Only non-null text is pushed to the imported values. Null leaves them untouched.
            if (text != null)
                UpdateImportedValues(ImportProperty.Text, text, false);
        }

        /// <summary>
        /// Resets field state.
        /// </summary>
        internal override void Reset()
        {
            // Reset does nothing when no default value was recorded. Otherwise it goes through the
            // Text setter, so the mask is rebuilt as well.
            if (defaultValue != null)
                Text = defaultValue;
        }

        /// <summary>
        /// Saves new field value.
        /// </summary>
        internal override void Save()
        {
            // Null text is never written to the property values.
            if (Text != null)
                SetPropertyValues(ImportProperty.Text, Text, false);
        }

        /// <summary>
        /// Gets or sets the intermediate text, which is being typed in the TextBox field.
        /// </summary>
        /// <value>
        /// The intermediate text.
        /// </value>
        internal string? IntermediateText
        {
            // This setter is used while typing. Unlike Text, it never masks: PasswordText always
            // receives the raw value.
            set
            {
                // The null-forgiving operator means a null value can reach the text field here.
                text = value!;
                if (PasswordText != null)
                {
                    PasswordText = value;
                }
                else
                {
                    PasswordText = value;
                }
            }
        }
        #endregion
    }
}
