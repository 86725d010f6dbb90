using Microsoft.Maui.Controls;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class FormField
    {
        /// <summary>The kind of field, from the field the document holds.</summary>
        internal FormFieldType Type => this.LoadedField switch
        {
            PdfLoadedCheckBoxField => FormFieldType.CheckBox,
            PdfLoadedRadioButtonListField => FormFieldType.RadioButton,
            PdfLoadedComboBoxField => FormFieldType.DropDown,
            PdfLoadedListBoxField => FormFieldType.ListBox,
            _ when this.LoadedField.IsSignatureField() => FormFieldType.Signature,
            _ when this.LoadedField.IsPushButton() => FormFieldType.PushButton,
            _ => FormFieldType.TextBox,
        };

        /// <summary>Which fields are drawn into the pages on save: all of them when the field is to be flattened.</summary>
        internal FormFieldFlattenOption FormFieldFlattenOption => this.FlattenOnSave ? FormFieldFlattenOption.All : FormFieldFlattenOption.None;
    }

    internal partial class FormWidget
    {
        /// <summary>The view that shows the widget on its page.</summary>
        internal View View { get; set; }
    }
}
