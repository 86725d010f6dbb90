using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The look and state of a form field that its widget views draw: bounds, colours, font,
    /// selection and check state.
    /// </summary>
    public partial class FormField
    {
        private Color backColor = Colors.Transparent;
        private Color foreColor = Colors.Black;
        private Color borderColor = Colors.Black;
        private float borderWidth = 1;
        private bool isSelected;
        private bool isOn;

        /// <summary>
        /// Occurs after a property of the field has changed, once its PropertyChanged handlers have run.
        /// </summary>
        internal event EventHandler? FieldChanged;

        /// <summary>
        /// Gets or sets the bounds of the field's widget. Widget views set it to their own size on
        /// every draw, so it raises no change.
        /// </summary>
        internal RectF Bounds { get; set; }

        /// <summary>
        /// Gets or sets the colour the widget is filled with.
        /// </summary>
        internal Color BackColor
        {
            get => this.backColor;
            set
            {
                if (!Equals(value, this.backColor))
                {
                    Color previous = this.backColor;
                    this.backColor = value;
                    this.OnPropertyChanged(nameof(this.BackColor), previous, this.backColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the colour of the field's text and marks.
        /// </summary>
        internal Color ForeColor
        {
            get => this.foreColor;
            set
            {
                if (!Equals(value, this.foreColor))
                {
                    Color previous = this.foreColor;
                    this.foreColor = value;
                    this.OnPropertyChanged(nameof(this.ForeColor), previous, this.foreColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the colour of the widget's border.
        /// </summary>
        internal Color BorderColor
        {
            get => this.borderColor;
            set
            {
                if (!Equals(value, this.borderColor))
                {
                    Color previous = this.borderColor;
                    this.borderColor = value;
                    this.OnPropertyChanged(nameof(this.BorderColor), previous, this.borderColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the widget's border.
        /// </summary>
        internal float BorderWidth
        {
            get => this.borderWidth;
            set
            {
                if (value != this.borderWidth)
                {
                    float previous = this.borderWidth;
                    this.borderWidth = value;
                    this.OnPropertyChanged(nameof(this.BorderWidth), previous, this.borderWidth);
                }
            }
        }

        /// <summary>
        /// Gets or sets the font of the field's text: the platform's default font at 12 points
        /// until the field's own is known.
        /// </summary>
        internal FormFieldFont Font { get; set; } = new FormFieldFont(null, 12);

        /// <summary>
        /// Gets or sets a value indicating whether the field is the one selected for editing.
        /// </summary>
        internal bool IsSelected
        {
            get => this.isSelected;
            set
            {
                if (value != this.isSelected)
                {
                    this.isSelected = value;
                    this.OnPropertyChanged(nameof(this.IsSelected), !value, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the field's value is left out when the form is exported.
        /// </summary>
        internal bool IsNoExport { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the check box or radio button the field shows is on.
        /// </summary>
        internal virtual bool Checked
        {
            get => this.isOn;
            set
            {
                if (value != this.isOn)
                {
                    this.isOn = value;
                    this.OnPropertyChanged(nameof(this.Checked), !value, value);
                }
            }
        }

        /// <summary>
        /// Gets the mark a check box field draws when checked; other fields draw the check mark.
        /// </summary>
        internal CheckBoxStyle Style => this is CheckboxFormField checkBox ? checkBox.Style : CheckBoxStyle.Check;

        /// <summary>
        /// Gets or sets the field's value: a text field's text, a check box's checked state, the
        /// selected item of a radio button, combo box or (as an array) list box, or a signature.
        /// Setting it raises the change as the user's edit does.
        /// </summary>
        internal object? Value
        {
            get => this switch
            {
                TextFormField text => text.Text,
                CheckboxFormField checkBox => checkBox.IsChecked,
                RadioButtonFormField radioButton => radioButton.SelectedItem,
                ComboBoxFormField comboBox => comboBox.SelectedItem,
                ListBoxFormField listBox => listBox.SelectedItems?.ToArray() ?? Array.Empty<string>(),
                SignatureFormField signature => signature.Signature,
                _ => null,
            };

            set
            {
                switch (this)
                {
                    case TextFormField text:
                        text.Text = (string)value!;
                        text.Save();
                        this.OnPropertyChanged(nameof(text.Text));
                        break;
                    case CheckboxFormField checkBox:
                        checkBox.IsChecked = (bool)value!;
                        break;
                    case RadioButtonFormField radioButton:
                        radioButton.SelectedItem = (string?)value;
                        break;
                    case ComboBoxFormField comboBox:
                        comboBox.SelectedItem = (string?)value;
                        break;
                    case ListBoxFormField listBox:
                        listBox.SelectedItems = new ObservableCollection<string>((string[])value!);
                        break;
                    case SignatureFormField signature:
                        signature.Signature = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the size of the field's font, keeping its family.
        /// </summary>
        /// <param name="size">The new size, in points.</param>
        internal void ChangeFontSize(double size)
        {
            FormFieldFont previous = this.Font;
            this.Font = new FormFieldFont(previous.Name, size);
            this.OnPropertyChanged(nameof(this.Font), previous, this.Font);
        }

        /// <summary>
        /// Raises the <see cref="FieldChanged"/> event.
        /// </summary>
        internal void OnFieldChanged(object sender, EventArgs e)
        {
            this.FieldChanged?.Invoke(sender, e);
        }
    }

    /// <summary>
    /// The font a form field's text is shown in.
    /// </summary>
    internal sealed class FormFieldFont
    {
        internal FormFieldFont(string? name, double size)
        {
            this.Name = name;
            this.Size = size;
        }

        /// <summary>
        /// Gets the font family, or null for the platform's default font.
        /// </summary>
        internal string? Name { get; }

        /// <summary>
        /// Gets the size, in points.
        /// </summary>
        internal double Size { get; }
    }
}
