using System;
using System.Collections.Generic;
using System.ComponentModel;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a form field that allows user input on the pdf document.
    /// </summary>
    public partial class FormField : INotifyPropertyChanged
    {
        #region Fields

        private string customData;
        private bool readOnly;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the custom metadata associated with the form field.
        /// </summary>
        public string? CustomData
        {
            get => this.customData;
            set
            {
                // Assigning the current value again raises no notification.
                if (value != this.customData)
                {
                    string? previous = this.customData;
                    this.customData = value;
                    this.OnPropertyChanged(nameof(this.CustomData), previous, this.customData);
                }
            }
        }

        /// <summary>
        /// Gets the name of the form field. The field name is used as a key to identify the field when performing operations.
        /// </summary>
        /// <value>The unique name of the form field.</value>
        public string Name { get; }

        /// <summary>
        /// Gets the zero-based index of the PDF document page that contains the form field.
        /// </summary>
        /// <value>The zero-based index of the PDF document page that contains the form field.</value>
        public int PageNumber { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the form field is read only.
        /// </summary>
        public bool ReadOnly
        {
            get => this.readOnly;
            set
            {
                if (value != this.readOnly)
                {
                    bool previous = this.readOnly;
                    this.readOnly = value;
                    this.OnPropertyChanged(nameof(this.ReadOnly), previous, this.readOnly);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether form fields should be flattened upon saving.
        /// </summary>
        /// <value>
        /// <c>true</c> to flatten the fields making them read-only and baked into the saved PDF; <c>false</c> to keep them editable.
        /// </value>
        public bool FlattenOnSave { get; set; }

        internal bool IsRequired { get; set; }

        internal bool IsVisible { get; set; }

        internal List<FormWidget> FormWidgets { get; set; }

        internal PdfLoadedField LoadedField { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the property of the form field is changed.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Occurs when the focus of the form field changes.
        /// </summary>
        internal event EventHandler<FormFieldFocusChangedEvenArgs>? FormFieldFocusChanged;

        #endregion

        #region Constructor

        internal FormField(PdfLoadedField loadedField, int pageIndex)
        {
            // A null name in the document becomes an empty string, so Name is never null.
            this.Name = loadedField.Name == null ? string.Empty : loadedField.Name;
            this.LoadedField = loadedField;
            this.PageNumber = pageIndex;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The base versions do nothing. Field types override Reset, UpdateImportedValue and Save
        /// to move values between this object and LoadedField.
        /// </summary>
        internal virtual void Reset()
        { }

        internal virtual void UpdateImportedValue()
        { }

        internal virtual void Save()
        { }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        internal void OnPropertyChanged(string propertyName, object oldValue = null, object newValue = null)
        {
            // oldValue and newValue are not passed on here, so PropertyChanged carries only the
            // property name.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            // Every property change also reports the field as changed, after the PropertyChanged
            // handlers have run.
            this.OnFieldChanged(this, EventArgs.Empty);
        }


        /// <summary>
        /// Raises the <see cref="FormFieldFocusChanged"/> event.
        /// </summary>
        /// <param name="hasFocus">if set to <c>true</c> if the form field is focused; otherwise <c>false</c>.</param>
        internal void OnFocusChanged(bool hasFocus)
        {
            // The arguments carry the field itself and whether it now has focus.
            this.FormFieldFocusChanged?.Invoke(this, new FormFieldFocusChangedEvenArgs(this, hasFocus));
        }
        #endregion

    }
}
