using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Pdf.Parsing;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        /// <summary>
        /// The form field editor shown over the pages, such as a combo box's drop-down list.
        /// </summary>
        private View? formFieldEditor;

        /// <summary>The value each form field had when it last changed, to tell a change from.</summary>
        private Dictionary<FormField, object?> formFieldValues = new Dictionary<FormField, object?>();

        /// <summary>True while imported values are read into the fields; their changes are then told together.</summary>
        private bool isImportingFormData;

        private KeyboardGestureManager? keyboardGestureManager;

        /// <summary>
        /// A text that the form text box being typed in takes on its next change instead of the
        /// typed text; it is then cleared.
        /// </summary>
        internal string? pendingFormText;

        /// <summary>Occurs when the value of a form field changed, with its old and new values.</summary>
        public event EventHandler<FormFieldValueChangedEventArgs>? FormFieldValueChanged;

        /// <summary>Occurs when a signature was drawn in the signature dialog of a signature field.</summary>
        public event EventHandler<SignatureCreatedEventArgs>? SignatureCreated;

        /// <summary>Gets the form fields of the loaded document, in the order of its form.</summary>
        public IReadOnlyList<FormField> FormFields => this.AnnotationsLoader.FormFields;

        /// <summary>
        /// Gets the text boxes whose earlier text is being recorded while they are typed in, with
        /// that text.
        /// </summary>
        internal Dictionary<FormField, string> OldPendingFormFieldValues { get; } = new Dictionary<FormField, string>();

        /// <summary>Gets the handler of the keys pressed on the viewer.</summary>
        internal KeyboardGestureManager KeyboardGestureManager => this.keyboardGestureManager ??= new KeyboardGestureManager(this);

        /// <summary>Gets where on its page, in the page view's pixels, the last touch on a page was.</summary>
        internal Point FormTouchPoint { get; private set; }

        /// <summary>Gets the signature dialog while it is open.</summary>
        internal SignatureFieldDialog? SignatureDialog { get; private set; }

        /// <summary>
        /// Opens the document with the flatten options, which hold for the documents opened after it
        /// until given again: with the form options, the form fields are drawn into the pages when
        /// the document is saved.
        /// </summary>
        public void LoadDocument(Stream documentStream, FlattenOptions flattenOptions)
        {
            this.AnnotationsLoader.DocumentFlattenOptions = flattenOptions;
            this.DocumentSource = documentStream;
        }

        /// <summary>Writes the values of the form fields to the stream in the format.</summary>
        public void ExportFormData(Stream outputStream, DataFormat dataFormat)
        {
            this.FocusFormField(null);
            foreach (var formField in this.FormFields)
            {
                formField.Save();
            }

            this.AnnotationsLoader.ExportFormData(outputStream, dataFormat, CancellationToken.None);
        }

        /// <summary>
        /// Reads form field values in the format from the stream into the fields of the same names;
        /// the changes are told and undone together. A value that cannot be read stops the import,
        /// unless it is to go on past errors; the fields show the values read before it.
        /// </summary>
        public void ImportFormData(Stream inputStream, DataFormat dataFormat, bool continueImportOnError = false)
        {
            this.FocusFormField(null);
            try
            {
                this.AnnotationsLoader.ImportFormData(inputStream, dataFormat, continueImportOnError, CancellationToken.None);
            }
            finally
            {
                this.ReadImportedValues();
            }
        }

        /// <summary>The fields take the values imported into the document; the changes are told and undone together.</summary>
        private void ReadImportedValues()
        {
            var changes = new List<FormFieldChangeRecord>();
            this.isImportingFormData = true;
            foreach (var formField in this.FormFields)
            {
                if (formField is TextFormField text)
                {
                    text.Text = ((PdfLoadedTextBoxField)text.LoadedField).Text;
                }

                formField.UpdateImportedValue();
                if (this.TakeChange(formField) is FormFieldChangeRecord change)
                {
                    changes.Add(change);
                }
            }

            this.isImportingFormData = false;
            if (changes.Count > 0)
            {
                this.RegisterChange(new FormFieldEditCommand(changes));
            }

            foreach (var change in changes)
            {
                this.OnFormFieldValueChanged(change);
            }
        }

        /// <summary>
        /// Shows a form field editor over the pages, until <see cref="RemoveEditor"/>.
        /// </summary>
        internal void AddChildView(View view)
        {
            this.Children.Add(view);
            this.formFieldEditor = view;
        }

        /// <summary>
        /// Removes the form field editor shown by <see cref="AddChildView"/>, if any.
        /// </summary>
        internal void RemoveEditor()
        {
            if (this.formFieldEditor != null)
            {
                this.Children.Remove(this.formFieldEditor);
                this.formFieldEditor = null;
            }
        }

        /// <summary>
        /// Gives the focus to the form field, or to none: the text typed into other text boxes
        /// becomes their value, and the field that had the focus loses it.
        /// </summary>
        internal void FocusFormField(FormField? formField)
        {
            foreach (var text in this.OldPendingFormFieldValues.Keys.Where(field => field != formField).OfType<TextFormField>().ToList())
            {
                this.OldPendingFormFieldValues.Remove(text);
                text.Save();
                text.OnPropertyChanged(nameof(text.Text));
            }

            var focused = this.FormFields.FirstOrDefault(field => field.IsSelected);
            if (focused == formField)
            {
                return;
            }

            if (focused != null)
            {
                focused.IsSelected = false;
                focused.OnFocusChanged(false);
            }

            FormFieldEditor.Instance.FocusedView = formField?.FormWidgets.FirstOrDefault()?.View;
            if (formField != null)
            {
                formField.IsSelected = true;
                formField.OnFocusChanged(true);
            }
        }

        /// <summary>Moves the focus to the next form field with a widget, or the one before; after the last comes the first.</summary>
        internal void MoveFormFieldFocus(bool forward)
        {
            var fields = this.FormFields.Where(field => field.FormWidgets.Count > 0).ToList();
            if (fields.Count > 0)
            {
                int index = fields.FindIndex(field => field.IsSelected);
                index = index < 0 ? (forward ? 0 : fields.Count - 1) : (index + (forward ? 1 : fields.Count - 1)) % fields.Count;
                this.FocusFormField(fields[index]);
            }
        }

        /// <summary>Opens the signature dialog; the signature drawn in it signs the widget's field.</summary>
        internal void ShowSignatureDialog(FormWidget widget)
        {
            var dialog = new SignatureFieldDialog();
            ((IIntegratedSigatureDialog)dialog).SignatureCreated += (sender, e) => this.SignFormField(widget, ((ISignatureCreateView)dialog).GetSignatureItem());
            ((IIntegratedSigatureDialog)dialog).CloseRequested += (sender, e) =>
            {
                this.ScrollView.Children.Remove(dialog);
                this.SignatureDialog = null;
            };
            this.SignatureDialog = dialog;
            this.ScrollView.Children.Add(dialog);
        }

        /// <summary>
        /// Puts each page's form widgets on its annotation layer and follows their values and the
        /// touches on the pages.
        /// </summary>
        private void LoadFormWidgets()
        {
            this.formFieldValues = this.FormFields.ToDictionary(field => field, field => field.Value);
            this.AnnotationsLoader.FormFieldPropertyChanged -= this.OnFormFieldPropertyChanged;
            this.AnnotationsLoader.FormFieldPropertyChanged += this.OnFormFieldPropertyChanged;
            foreach (var page in this.DocumentManager!.Pages)
            {
                var layer = page.Children.OfType<AnnotationContainerExt>().Single();
                layer.Touched += (sender, e) => this.OnFormLayerTouched(layer, e);
                layer.SizeChanged += (sender, e) => this.PlaceFormWidgets(layer);
            }

            foreach (var widget in this.FormFields.SelectMany(field => field.FormWidgets))
            {
                widget.View.HorizontalOptions = LayoutOptions.Start;
                widget.View.VerticalOptions = LayoutOptions.Start;
                if (widget.View is TextBoxWidgetView textBox)
                {
                    var input = textBox.Children.OfType<InputView>().Single();
                    input.IsReadOnly = widget.Field.ReadOnly;
                    input.TextChanged += (sender, e) => this.OnFormTextTyped((TextFormField)widget.Field, e.NewTextValue);
                }

                var layer = this.DocumentManager.Pages[widget.PageIndex].Children.OfType<AnnotationContainerExt>().Single();
                layer.AddFormWidget(widget);
                this.PlaceFormWidgets(layer);
            }
        }

        /// <summary>
        /// Places the form widgets at their bounds on the page, at the size the page is shown at;
        /// a combo box's list is to open under it.
        /// </summary>
        private void PlaceFormWidgets(AnnotationContainerExt layer)
        {
            var pageSize = this.DocumentManager?.LoadedDocument.Pages[layer.PageNumber - 1].Size;
            if (pageSize == null || layer.Width <= 0)
            {
                return;
            }

            double scale = layer.Width / pageSize.Value.Width;
            foreach (var view in layer.Children.OfType<FormWidgetView>())
            {
                var bounds = view.Widget.PageBounds;
                view.Margin = new Thickness(bounds.X * scale, bounds.Y * scale, 0, 0);
                view.WidthRequest = bounds.Width * scale;
                view.HeightRequest = bounds.Height * scale;
                if (view.Widget.Field is ComboBoxFormField comboBox)
                {
                    comboBox.ItemBounds = new RectF((float)(bounds.X * scale), (float)(bounds.Bottom * scale), (float)(bounds.Width * scale), (float)(FormConstants.DefaultItemHeight * comboBox.Items.Count));
                }
            }
        }

        /// <summary>A press on a page gives the focus to the form field under it, or takes it from all.</summary>
        private void OnFormLayerTouched(AnnotationContainerExt layer, PointerEventArgs e)
        {
            this.FormTouchPoint = e.TouchPoint;
            if (e.Action == PointerActions.Pressed)
            {
                var view = layer.Children.OfType<FormWidgetView>().LastOrDefault(child => child.Frame.Contains(e.TouchPoint));
                this.FocusFormField(view?.Widget.Field);
            }
        }

        /// <summary>Text typed into a text box becomes its text, until the box loses the focus; a read-only box keeps its text.</summary>
        private void OnFormTextTyped(TextFormField textField, string? text)
        {
            if (!textField.ReadOnly && text != textField.Text)
            {
                this.OldPendingFormFieldValues.TryAdd(textField, textField.Text);
                textField.IntermediateText = text;
            }
        }

        /// <summary>
        /// A form field's property changed: a new value is told, with the one before, and can be
        /// undone; the widgets show it.
        /// </summary>
        private void OnFormFieldPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (this.isImportingFormData || sender is not FormField formField || this.TakeChange(formField) is not FormFieldChangeRecord change)
            {
                return;
            }

            this.RegisterChange(new FormFieldEditCommand(change));
            this.OnFormFieldValueChanged(change);
        }

        /// <summary>The change of the field's value since it was last taken, or null when it has none.</summary>
        private FormFieldChangeRecord? TakeChange(FormField formField)
        {
            if (!this.formFieldValues.TryGetValue(formField, out var oldValue))
            {
                return null;
            }

            var newValue = formField.Value;
            if (Equals(oldValue, newValue) || (oldValue is string[] oldItems && newValue is string[] newItems && oldItems.SequenceEqual(newItems)))
            {
                return null;
            }

            this.formFieldValues[formField] = newValue;
            return new FormFieldChangeRecord(formField, oldValue, newValue);
        }

        /// <summary>Shows the new value in the field's widgets and tells it.</summary>
        private void OnFormFieldValueChanged(FormFieldChangeRecord change)
        {
            var formField = change.FormField;
            if (formField is TextFormField text)
            {
                foreach (var input in formField.FormWidgets.Select(widget => widget.View).OfType<TextBoxWidgetView>().SelectMany(view => view.Children.OfType<InputView>()))
                {
                    input.Text = text.Text;
                }
            }
            else if (formField is SignatureFormField signature)
            {
                if (change.OldValue is Annotation oldSignature)
                {
                    this.RemoveAnnotation(oldSignature);
                }

                if (change.NewValue is Annotation newSignature)
                {
                    this.DocumentManager!.Pages[newSignature.PageNumber - 1].Children.OfType<AnnotationContainerExt>().Single().AddToPage(newSignature);
                    this.AddAnnotation(newSignature);
                }

                signature.SetSignature(change.NewValue as Annotation);
            }

            this.FormFieldValueChanged?.Invoke(this, new FormFieldValueChangedEventArgs(formField, change.OldValue, change.NewValue));
        }

        /// <summary>
        /// The strokes drawn become an ink annotation fitted into the widget's bounds, which is told
        /// as the signature created and becomes the field's signature.
        /// </summary>
        private void SignFormField(FormWidget widget, SignatureItem signatureItem)
        {
            var points = signatureItem.SignaturePaths.SelectMany(path => path.Points).ToList();
            float left = points.Min(point => point.X), top = points.Min(point => point.Y);
            var bounds = widget.PageBounds;
            float scale = Math.Min(bounds.Width / Math.Max(1, points.Max(point => point.X) - left), bounds.Height / Math.Max(1, points.Max(point => point.Y) - top));
            var inkPoints = signatureItem.SignaturePaths
                .Select(path => path.Points.SelectMany(point => new[] { bounds.X + ((point.X - left) * scale), bounds.Y + ((point.Y - top) * scale) }).ToList())
                .ToList();
            var ink = new InkAnnotation(inkPoints, widget.PageIndex + 1);
            this.SignatureCreated?.Invoke(this, new SignatureCreatedEventArgs(ink));
            ((SignatureFormField)widget.Field).Signature = ink;
        }
    }
}
