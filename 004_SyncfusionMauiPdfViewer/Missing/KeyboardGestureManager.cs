using System.Collections.ObjectModel;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        /// <summary>The loader that holds the document's form fields.</summary>
        internal AnnotationsLoader? m_docLayout => this.DocumentManager?.annotationsLoader;
    }

    public partial class FormField
    {
        /// <summary>The last text the field held, which a key release puts back when the text is lost.</summary>
        internal string? BackUpText { get; set; }
    }

    public partial class ListBoxFormField
    {
        /// <summary>The first selected item; setting it selects that item alone, and keeps it as the backup text.</summary>
        internal string? Text
        {
            get => this.SelectedItems?.Count > 0 ? this.SelectedItems[0] : null;
            set
            {
                if (value != null)
                {
                    this.BackUpText = value;
                }

                this.SelectedItems = value == null ? new ObservableCollection<string>() : new ObservableCollection<string> { value };
            }
        }
    }
}
