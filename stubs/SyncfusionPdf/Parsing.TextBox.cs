// Stands in for the Syncfusion PDF library's loaded text box field and list box selection
// (Syncfusion.Pdf.Parsing) that the viewer's form fields read and fill. Hands on to PDFsharp's
// object model: the field dictionary is read and written directly.
using System;
using System.Globalization;
using System.Linq;
using PdfSharp.Pdf;
using Syncfusion.Pdf.Annotations;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Parsing
{
    /// <summary>
    /// A text field (/FT /Tx) of a loaded form. The form lists text fields as
    /// <see cref="PdfLoadedField"/>; this is made over one of them and acts on the same field
    /// dictionary, so a text set here is the document's at once, with its widgets drawn anew.
    /// </summary>
    public class PdfLoadedTextBoxField : PdfLoadedField
    {
        public PdfLoadedTextBoxField(PdfLoadedField field)
            : base(field.Form, field.FieldDictionary, field.Name)
        {
            if (PdfObjects.Text(PdfObjects.Inherited(field.FieldDictionary, "/FT")) != "Tx")
                throw new ArgumentException("The field is not a text field.", nameof(field));
        }

        /// <summary>The value (/V); empty when the field has none.</summary>
        public string Text
        {
            get => PdfObjects.Text(PdfObjects.Inherited(FieldDictionary, "/V")) ?? string.Empty;
            set
            {
                SetValue(new PdfString(value ?? string.Empty));
                WriteAppearances(false);
            }
        }

        /// <summary>The value a form reset returns the field to (/DV), or null.</summary>
        public string? DefaultValue
        {
            get => PdfObjects.Text(PdfObjects.Inherited(FieldDictionary, "/DV"));
            set
            {
                if (value == null)
                    FieldDictionary.Elements.Remove("/DV");
                else
                    FieldDictionary.Elements["/DV"] = new PdfString(value);
                Document.MarkChanged();
            }
        }

        /// <summary>The alignment of the text (/Q of the field or its first widget).</summary>
        public PdfTextAlignment TextAlignment =>
            (int)(PdfObjects.Number(PdfObjects.Inherited(FieldDictionary, "/Q") ?? PdfObjects.Get(Widgets[0], "/Q")) ?? 0) switch
            {
                1 => PdfTextAlignment.Center,
                2 => PdfTextAlignment.Right,
                _ => PdfTextAlignment.Left,
            };

        /// <summary>True when the text may run over several lines.</summary>
        public bool Multiline => (FieldFlags & (1 << 12)) != 0;

        /// <summary>True when the text is a password, shown masked.</summary>
        public bool Password => (FieldFlags & (1 << 13)) != 0;

        /// <summary>True unless the field forbids text beyond its box (DoNotScroll).</summary>
        public bool Scrollable => (FieldFlags & (1 << 23)) == 0;

        /// <summary>True when the box is split into <see cref="MaxLength"/> equal cells, one character each.</summary>
        public bool Comb => (FieldFlags & (1 << 24)) != 0;

        /// <summary>The most characters the text may have (/MaxLen); 0 when not limited.</summary>
        public int MaxLength => (int)(PdfObjects.Number(PdfObjects.Inherited(FieldDictionary, "/MaxLen")) ?? 0);

        /// <summary>The name of the font resource of the default appearance (/DA), such as Helv.</summary>
        public string FontName => DefaultAppearanceFont().Name;

        /// <summary>The font size of the default appearance; 0 means the text is sized to fit the box.</summary>
        public float FontSize => DefaultAppearanceFont().Size;

        /// <summary>Draws the widgets for the value: a password as one * per character.</summary>
        internal override void WriteAppearances(bool missingOnly)
        {
            string text = Password ? new string('*', Text.Length) : Text;
            var lines = Multiline ? text.Replace("\r\n", "\n").Split('\n', '\r').ToList() : new System.Collections.Generic.List<string> { text };
            foreach (var widget in Widgets.Where(w => !missingOnly || !HasAppearance(w)))
                PdfFieldAppearance.Write(Document.Sharp, Form.AcroForm, widget, lines, Array.Empty<int>(), !Multiline);
        }

        private (string Name, float Size) DefaultAppearanceFont()
        {
            string appearance = PdfObjects.Text(PdfObjects.Inherited(FieldDictionary, "/DA"))
                ?? PdfObjects.Text(PdfObjects.Get(Form.AcroForm, "/DA"))
                ?? string.Empty;
            var tokens = appearance.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries);
            int index = Array.LastIndexOf(tokens, "Tf");
            if (index < 2)
                return ("Helv", 0);
            float.TryParse(tokens[index - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float size);
            return (tokens[index - 2].TrimStart('/'), size);
        }
    }

    /// <summary>Writes the selection of a loaded list box field.</summary>
    public static class PdfLoadedListBoxFieldExtensions
    {
        /// <summary>Selects the options at <paramref name="indices"/> (value and /I); none clears the value.</summary>
        public static void SetSelectedIndex(this PdfLoadedListBoxField field, int[] indices)
        {
            if (field == null)
                throw new ArgumentNullException(nameof(field));
            field.WriteSelection(indices ?? Array.Empty<int>());
        }
    }
}
