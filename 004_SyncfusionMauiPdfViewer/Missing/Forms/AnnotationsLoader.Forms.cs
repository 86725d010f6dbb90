using System.Linq;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class AnnotationsLoader
    {
        /// <summary>
        /// Gets or sets how the next document opened is flattened: with the form options, its form
        /// fields are drawn into its pages when it is saved.
        /// </summary>
        internal FlattenOptions? DocumentFlattenOptions { get; set; }

        /// <summary>
        /// The viewer's form field for the document's field, of its kind, with its read-only state
        /// and one widget, with its view, for each widget of the field.
        /// </summary>
        private static FormField CreateFormField(PdfLoadedField loadedField, int pageNumber)
        {
            FormField formField = loadedField switch
            {
                PdfLoadedCheckBoxField => new CheckboxFormField(loadedField, pageNumber),
                PdfLoadedRadioButtonListField => new RadioButtonFormField(loadedField, pageNumber),
                PdfLoadedComboBoxField => new ComboBoxFormField(loadedField, pageNumber),
                PdfLoadedListBoxField => new ListBoxFormField(loadedField, pageNumber),
                _ when loadedField.IsSignatureField() => new SignatureFormField(loadedField, pageNumber),
                _ when loadedField.IsPushButton() => new ButtonFormField(loadedField, pageNumber),
                _ when loadedField.IsTextField() => new TextFormField(loadedField, pageNumber),
                _ => new FormField(loadedField, pageNumber),
            };
            formField.ReadOnly = loadedField.IsReadOnly();
            formField.FormWidgets = loadedField.GetWidgets().Select((widget, index) => CreateFormWidget(formField, widget, index)).ToList();
            return formField;
        }

        /// <summary>The widget of the field at the document widget's place, with the view that shows and edits it.</summary>
        private static FormWidget CreateFormWidget(FormField formField, PdfLoadedWidget loadedWidget, int index)
        {
            var bounds = new RectF(loadedWidget.Bounds.X, loadedWidget.Bounds.Y, loadedWidget.Bounds.Width, loadedWidget.Bounds.Height);
            FormWidget widget = formField switch
            {
                RadioButtonFormField radioButton => new RadioButtonWidget(formField, bounds, loadedWidget.PageIndex, radioButton.Items[index]),
                CheckboxFormField => new CheckBoxWidget(formField, bounds, loadedWidget.PageIndex),
                ComboBoxFormField or ListBoxFormField => new ChoiceFormWidget(formField, bounds, loadedWidget.PageIndex),
                _ => new FormWidget(formField, bounds, loadedWidget.PageIndex),
            };
            widget.PageBounds = bounds;
            widget.View = formField switch
            {
                TextFormField => new TextBoxWidgetView(widget),
                CheckboxFormField => new CheckboxWidgetView(widget),
                RadioButtonFormField => new RadioButtonWidgetView(widget),
                ComboBoxFormField => new ComboBoxWidgetView(widget),
                ListBoxFormField => new ListBoxFormWidgetView(widget),
                SignatureFormField => new SignatureWidgetView(widget),
                _ => new FormWidgetView(widget),
            };
            return widget;
        }
    }

    internal partial class FormWidget
    {
        /// <summary>Gets or sets where the widget stands on its page, in page points from the top left.</summary>
        internal RectF PageBounds { get; set; }
    }
}
