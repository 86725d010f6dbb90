using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.ObjectModel;
using Syncfusion.Drawing;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Primitives;
using Syncfusion.Pdf.Security;
using PdfTextWebLink = Syncfusion.Pdf.Interactive.PdfTextWebLink;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Loads and manages the annotations, form fields and bookmarks of the PDF document.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "Private API")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Private API")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "Global initialization")]
    internal partial class AnnotationsLoader : INotifyPropertyChanged
    {
        #region Fields
        #region Private Fields
        private PdfDocumentManager? documentManager;
        private Annotation? hoveredStickyNote;
        private AnnotationMode annotationMode;
        private PageLayoutMode pageLayoutMode;
        /// <summary>
        /// Used when preserving unsupported annotations on save.
        /// </summary>
        private List<PdfAnnotation>? removedPdfAnnotations;
        private List<PdfAnnotation>? unsupportedPdfAnnotations;
        private PdfLoadedDocument? pdfLoadedDocument;
        private bool isPrinting;
        /// <summary>
        /// Set to false at start.
        /// </summary>
        private bool isFlattenRequiredOnSave = false;
        #endregion

        #region Internal Fields
        #region PageView
        internal bool IsPolylineOrPolygonStarted
        {
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        internal int PreviouslyTappedPageNumber
        {
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        internal bool TappedOnSamePage
        {
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }
        #endregion

        #region Link Annotation

        internal bool EnableDocumentLinkNavigation
        {
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }
        internal bool EnableHyperlinkNavigation
        {
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }
        #endregion
        #endregion
        #endregion

        #region Properties
        #region Public Properties

        /// <summary>
        /// Gets or sets collection of annotations supported in CalvaRo.
        /// </summary>
        internal ObservableCollection<Annotation> Annotations
        {
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set;
        } = new ObservableCollection<Annotation>();

        /// <summary>
        /// Gets or sets collection of form field supported in CalvaRo.
        /// </summary>
        internal ObservableCollection<FormField> FormFields
        {
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set;
        } = new ObservableCollection<FormField>();

        /// <summary>
        /// Gets or sets collection of Custom bookmarks of CalvaRo.
        /// </summary>
        internal ObservableCollection<Bookmark> CustomBookmarks
        {
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set;
        } = new ObservableCollection<Bookmark>();

        /// <summary>
        /// Gets or sets collection of Bookmark of CalvaRo.
        /// </summary>
        internal List<Bookmark> Bookmarks
        {
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets or sets collection of <see cref="FormWidget"/>.
        /// </summary>
        internal List<FormWidget> FormWidgets
        {
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set;
        } = new List<FormWidget>();

        /// <summary>
        /// Gets or sets collection of <see cref="InkAnnotation"/>s that do not have corresponding views.
        /// </summary> 
        /// <remarks>When erasing ink annotations, unintended ink annotations collection should be updated.</remarks>
        internal List<InkAnnotation> UnconfirmedInks
        {
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        } = new List<InkAnnotation>();

        /// <summary>
        /// Gets or sets the backup collection of <see cref="Annotations"/>.
        /// </summary> 
        internal List<Annotation> BackupAnnotation
        {
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        } = new List<Annotation>();

        /// <summary>
        /// Maps each viewer annotation to its PDF annotation object. It is emptied on Unload.
        /// </summary>
        Dictionary<Annotation, PdfAnnotation> PdfAnnotationMap = new Dictionary<Annotation, PdfAnnotation>();

        #endregion

        #region Internal Properties

        /// <summary>
        /// Occurs when the link is tapped.
        /// </summary>
        internal event EventHandler<LinkTappedEventArgs>? LinkTapped;

        /// <summary>
        /// Occurs when the annotation container is tapped.
        /// </summary>
        internal event EventHandler? AnnotationContainerTapped;

        /// <summary>
        /// Occurs when the form item is tapped.
        /// </summary>
        internal event EventHandler<FormFieldEventArgs>? FormFieldTapped;

        #endregion
        #endregion

        #region Events
        public event PropertyChangedEventHandler? PropertyChanged;
        internal event EventHandler<PanModeChangeRequestedEventArgs>? PanModeChangeRequested;
        internal event EventHandler<AnnotationEventArgs>? AnnotationSelected;
        internal event EventHandler<AnnotationEventArgs>? AnnotationDeselected;
        internal event EventHandler<AnnotationEventArgs>? AnnotationAdded;
        internal event EventHandler<InkSessionEndedEventArgs>? InkSessionEnded;
        internal event EventHandler<AnnotationPropertyChangingEventArgs>? AnnotationPropertyChanging;
        internal event EventHandler<PropertyChangedEventArgs>? AnnotationPropertyChanged;
        internal event EventHandler<PropertyChangedEventArgs>? FormFieldPropertyChanged;
        internal event EventHandler<FormFieldFocusChangedEvenArgs>? FormFieldFocusChanged;
        internal event EventHandler<InkErasedEventArgs>? InkErased;
        internal event EventHandler? PageTapped;
        /// <summary>
        /// Occurs when the particular page is tapped for add signature in the loaded document.
        /// </summary>
        internal event EventHandler<AnnotationEventArgs>? PageTappedToAddSignature;
        internal event EventHandler<AnnotationEventArgs>? StickyNoteDoubleTapped;
        internal event EventHandler<AnnotationEventArgs>? StickyNoteSelected;
        internal event EventHandler<AnnotationEventArgs>? StickyNotePointerEntered;
        internal event EventHandler<AnnotationEventArgs>? StickyNotePointerExited;
        internal event EventHandler<AnnotationEventArgs>? FreeTextAnnotationDoubleTapped;

        #endregion

        #region Internal Property
        /// <summary>
        /// Gets or sets the <see cref="AnnotationSettings"/> for annotation that currently set on mode.
        /// </summary>
        internal AnnotationSettings Settings { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }
        #endregion

        /// <summary>
        /// Page numbers whose annotations have finished loading. WaitForParsingPageAnnotations
        /// polls this list.
        /// </summary>
        List<int> parsedAnnotationPageNumbers = [];
        /// <summary>
        /// Page numbers whose annotation loading has begun. A page stays here after it finishes.
        /// </summary>
        List<int> parsingAnnotationPageNumbers = [];

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal AnnotationsLoader(){}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WaitForParsingPageAnnotations(int pageNumber)
        {
            // Blocks the caller until RenderAnnotations has finished the given page, but only when
            // that page has started parsing and not yet finished. A page number of -1 or below, a
            // page already parsed, or a page never started returns at once. The spin only ends
            // once RenderAnnotations adds the page to parsedAnnotationPageNumbers.
            if (pageNumber > -1 && !this.parsedAnnotationPageNumbers.Contains(pageNumber)
                && this.parsingAnnotationPageNumbers.Contains(pageNumber))
            {
                Console.WriteLine("Parsing annotations for page " + pageNumber);
                SpinWait.SpinUntil(() => this.parsedAnnotationPageNumbers.Contains(pageNumber));
            }
        }
        
        #region Internal Methods

        /// <summary>
        /// Request for changing the pan mode of the document viewer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RequestPanModeChange(bool enablePan, PointerDeviceType pointerType)
        {
            PanModeChangeRequested?.Invoke(this, new PanModeChangeRequestedEventArgs(enablePan, pointerType));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnAnnotationSelected(AnnotationEventArgs e)
        {
             AnnotationSelected?.Invoke(this, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnAnnotationDeselected(AnnotationEventArgs e)
        {
             AnnotationDeselected?.Invoke(this, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnInkErased(InkErasedEventArgs e)
        {
            InkErased?.Invoke(this, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnPageTapped(PdfPageView pageView)
        {
            // The page view itself is passed as the sender, and the event arguments are null.
            this.PageTapped?.Invoke(pageView, null);
        }

        /// <summary>
        /// Called when the page is tapped for add signature.
        /// </summary>
        /// <param name="pageNumber">Tapped page number.</param>
        /// <param name="pagePosition">Tapped position.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnTapToAddSignature(int pageNumber, Syncfusion.Drawing.PointF pagePosition)
        {
            // Raised with a null sender. Handlers get the page and position from the event
            // arguments.
            this.PageTappedToAddSignature?.Invoke(null, new AnnotationEventArgs { PageNumber = pageNumber, Position = pagePosition });
        }

        /// <summary>
        /// Called when the annotation has been added to the PDF.
        /// </summary>
        /// <param name="annotation">Added annotation.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnAnnotationAdded(Annotation annotation)
        {
            AnnotationAdded?.Invoke(this, new AnnotationEventArgs { Annotation = annotation });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void EndInkSession(int pageNumberToSkip = -1)
        {
            // The default of -1 is passed through unchanged in PageNumberToSkip.
            InkSessionEnded?.Invoke(this, new InkSessionEndedEventArgs(this.UnconfirmedInks, pageNumberToSkip));
        }

        /// <summary>
        /// Called when an on property is changing.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Saves the PDF document to a stream.
        /// </summary>
        /// <param name="outputStream">The stream where the document will be saved.</param>
        /// <param name="cancellationToken">A token that can be used to cancel the saving operation.</param>
        /// <remarks>
        /// This method preserves any unsupported annotations, flattens relevant form fields in the document, and saves the form and annotations. 
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Save(Stream outputStream, CancellationToken cancellationToken = default)
        {
            // The order matters: every step writes its changes into pdfLoadedDocument, and only
            // the last line writes that document to the stream. A step moved after Save would not
            // reach the output.
            this.PreserveUnsupportedAnnotations();
            this.FlattenRelevantFormFieldsOnSave();
            this.SaveCustomBookmarks();
            this.SaveForm();
            this.SaveAnnotations(cancellationToken);
            this.pdfLoadedDocument!.Save(outputStream);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void FlattenRelevantFormFieldsOnSave()
        {
            // Relies on FormFields[i] and pdfLoadedDocument.Form.Fields[i] describing the same
            // field. Both lists must have the same order and count, or a flag lands on the wrong
            // field or the index runs out of range.
            for (var i = 0; i < this.FormFields.Count; i++)
            {
                FormField formField = this.FormFields[i];
                bool shouldFlatten = false;
                
                // Text boxes are flattened only when the option is All. Every other listed type is
                // flattened for any option except None.
                switch (formField.Type)
                {
                    case FormFieldType.TextBox when formField.FormFieldFlattenOption == FormFieldFlattenOption.All:
                        this.pdfLoadedDocument!.Form!.Fields[i].Flatten = true;
                        shouldFlatten = true;
                        break;

                    // The cast result is dereferenced with the null-forgiving operator, so this
                    // branch expects the field at index i to be a PdfLoadedCheckBoxField.
                    case FormFieldType.CheckBox when formField.FormFieldFlattenOption != FormFieldFlattenOption.None:
                    {
                        this.pdfLoadedDocument!.Form!.Fields[i].Flatten = true;
                        shouldFlatten = true;
                        
                        // If the PDF has digital signature, flattening the form fields will not work and an exception will be
                        // thrown while saving the document. So we remove the FT key to exclude the widget annotation to the
                        // field's Kids collection, which in turn makes the field flattenable.
                        var checkBoxFC = this.pdfLoadedDocument?.Form?.Fields[i] as PdfLoadedCheckBoxField;
                        for (int index = 0; index < checkBoxFC!.Items.Count; index++)
                        {
                            this.pdfLoadedDocument?.Form?.Fields[i].Dictionary.Remove(PdfDictionaryProperties.FT);
                        }

                        break;
                    }                    
                    
                    // Like the check box branch, this expects the field at index i to be a
                    // PdfLoadedRadioButtonListField.
                    case FormFieldType.RadioButton when formField.FormFieldFlattenOption != FormFieldFlattenOption.None:{
                        this.pdfLoadedDocument!.Form!.Fields[i].Flatten = true;
                        shouldFlatten = true;
                        
                        // If the PDF has digital signature, flattening the form fields will not work and an exception will be
                        // thrown while saving the document. So we remove the FT key to exclude the widget annotation to the
                        // field's Kids collection, which in turn makes the field flattenable.
                        var radioButtonFC = this.pdfLoadedDocument?.Form?.Fields[i] as PdfLoadedRadioButtonListField;
                        for (int index = 0; index < radioButtonFC!.Items.Count; index++)
                        {
                            this.pdfLoadedDocument?.Form?.Fields[i].Dictionary.Remove(PdfDictionaryProperties.FT);
                        }
                        break;
                    }

                    case FormFieldType.PushButton when formField.FormFieldFlattenOption != FormFieldFlattenOption.None:
                        this.pdfLoadedDocument!.Form!.Fields[i].Flatten = true;
                        shouldFlatten = true;
                        break;

                    case FormFieldType.DropDown when formField.FormFieldFlattenOption != FormFieldFlattenOption.None:
                        this.pdfLoadedDocument!.Form!.Fields[i].Flatten = true;
                        shouldFlatten = true;
                        break;

                    case FormFieldType.ListBox when formField.FormFieldFlattenOption != FormFieldFlattenOption.None:
                        this.pdfLoadedDocument!.Form!.Fields[i].Flatten = true;
                        shouldFlatten = true;
                        break;
                }

                // A field left unflattened, including any type not listed above, has its FT key
                // marked for removal rather than removed at once.
                if (!shouldFlatten)
                {
                    this.pdfLoadedDocument?.Form?.Fields[i].SetRemoveKey(PdfDictionaryProperties.FT);                    
                }                
            }            
        }
        
        /// <summary>
        /// Called when save custom bookmark details is necessary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveCustomBookmarks()
        {
            if (this.pdfLoadedDocument != null)
            {
                // Every existing bookmark is removed first, so after saving the document outline
                // holds exactly CustomBookmarks. The loop runs from the end so each removal leaves
                // the indexes still to visit unchanged.
                for (int i = this.pdfLoadedDocument.Bookmarks.Count - 1; i >= 0; i--)
                {
                    this.pdfLoadedDocument.Bookmarks.Remove(this.pdfLoadedDocument.Bookmarks[i]);
                }
            }
        
            // When CustomBookmarks is empty, the document is saved with no bookmarks at all.
            if (this.CustomBookmarks != null && this.pdfLoadedDocument != null)
            {
                for (int i = 0; i < this.CustomBookmarks.Count; i++)
                {
                    PdfBookmark bookmark = this.pdfLoadedDocument.Bookmarks.Add(this.CustomBookmarks[i].Title);
        
                    if (this.CustomBookmarks[i].Destination != null)
                    {
                        // Destination.PageIndex indexes Pages directly, so it is zero-based: an
                        // index of 2 points at the third page. The point is copied field by field
                        // into a Syncfusion PointF.
                        bookmark.Destination = new PdfDestination(this.pdfLoadedDocument.Pages[this.CustomBookmarks[i].Destination!.PageIndex], new Syncfusion.Drawing.PointF(this.CustomBookmarks[i].Destination!.Location.X , this.CustomBookmarks[i].Destination!.Location.Y));
                        bookmark.Color = this.CustomBookmarks[i].Color;
                        // Bold maps to Bold and Italic to Italic. Any other BookmarkStyle is saved
                        // as Regular.
                        bookmark.TextStyle = this.CustomBookmarks[i].TextStyle == BookmarkStyle.Bold ? PdfTextStyle.Bold : this.CustomBookmarks[i].TextStyle == BookmarkStyle.Italic ? PdfTextStyle.Italic : PdfTextStyle.Regular;
                    }
        
                    // A bookmark can carry both kinds of destination. When it does, the named
                    // destination is set after the plain one, and color and style are assigned a
                    // second time with the same values.
                    if (this.CustomBookmarks[i].NamedDestination != null)
                    {
                        PdfNamedDestination Destination = new PdfNamedDestination(this.CustomBookmarks[i].NamedDestination!.Title, this.pdfLoadedDocument.Pages[this.CustomBookmarks[i].NamedDestination!.PageIndex]);
        
                        // When the catalog's Names dictionary has a Dests entry, the whole Names
                        // dictionary is cleared, so any other entries in it go as well. This runs
                        // again for every bookmark that has a named destination.
                        if (this.pdfLoadedDocument.Catalog!.ContainsKey(PdfDictionaryProperties.Names))
                        {
                            PdfDictionary? names = this.pdfLoadedDocument.Catalog.Items[new PdfName(PdfDictionaryProperties.Names)] as PdfDictionary;
        
                            if (names != null && names.ContainsKey(PdfDictionaryProperties.Dests))
                            {
                                names.Clear();
                            }
                        }
        
                        // Add returns the named destination object that the bookmark then refers
                        // to.
                        bookmark.NamedDestination = this.pdfLoadedDocument.NamedDestinationCollection.Add(Destination);
                        bookmark.Color = this.CustomBookmarks[i].Color;
                        bookmark.TextStyle = this.CustomBookmarks[i].TextStyle == BookmarkStyle.Bold ? PdfTextStyle.Bold : this.CustomBookmarks[i].TextStyle == BookmarkStyle.Italic ? PdfTextStyle.Italic : PdfTextStyle.Regular;
                    }
        
                    // Children are written below the bookmark just created, so nesting in
                    // CustomBookmarks is kept in the outline.
                    List<Bookmark>? childBookmarks = this.CustomBookmarks[i].ChildBookmarks;
                    this.AddCustomBookMark(childBookmarks, bookmark);
                }
            }
        }
        
        /// <summary>
        /// Assign the custom bookmark to loaded document
        /// </summary>
        /// <param name="bookmarks">CustomBookmarks.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         internal void AssignCustomBookmark(List<Bookmark> bookmarks)
        {
            // A null list leaves CustomBookmarks as it is. An empty list clears it.
            if (bookmarks != null)
            {
                // The existing collection is cleared and refilled instead of being replaced, so
                // handlers attached to CustomBookmarks keep receiving changes.
                this.CustomBookmarks.Clear();
                foreach (Bookmark bookmark in bookmarks)
                {
                    this.CustomBookmarks.Add(bookmark);
                }
            }
        }
        
        /// <summary>
        /// Called when save the annotation is necessary.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SaveAnnotations(CancellationToken cancellationToken)
        {
            // Annotations are written into the document object here. Save then writes that object
            // to the stream.
            this.ExportAnnotationsToPdfObject(cancellationToken);
        }
        
        /// <summary>
        /// Called when the annotation is added to document.
        /// </summary>
        /// <param name="annotation">The annotation to add.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void AddAnnotationToDocument(Annotation annotation)
        {
            // Only adds to the viewer's collection. The annotation reaches the PDF when
            // SaveAnnotations runs.
            this.Annotations.Add(annotation);
        }
        
        /// <summary>
        /// Called when export the list of annotation in the viewer.
        /// </summary>
        /// <param name="exportAnnotationStream">Annotation stream to be exported.</param>
        /// <param name="dataFormat">Exported data format.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <param name="annotations">Annotation list to be exported.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ExportAnnotations(Stream exportAnnotationStream, AnnotationDataFormat dataFormat, CancellationToken cancellationToken, List<Annotation> annotations)
        {
            // Exports read documentManager.LoadedDocument, while Save writes the pdfLoadedDocument
            // field. The two are separate references.
            PdfDocumentManager.ExportXFDF(this.documentManager!.LoadedDocument!, exportAnnotationStream, dataFormat, cancellationToken, annotations!);
        }
        
        /// <summary>
        /// Called when export the form field to the form.
        /// </summary>
        /// <param name="exportFormStream">Form stream to be exported.</param>
        /// <param name="dataFormat">Exported data format.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ExportFormData(Stream exportFormStream, Syncfusion.Pdf.Parsing.DataFormat dataFormat, CancellationToken cancellationToken)
        {
            PdfDocumentManager.ExportFormData(this.documentManager!.LoadedDocument!, exportFormStream, dataFormat, cancellationToken);
        }
        
        /// <summary>
        /// Called when the import the list of form field in the viewer.
        /// </summary>
        /// <param name="stream">Stream contains imported form field collection.</param>
        /// <param name="dataFormat">Data format to be imported.</param>
        /// <param name="continueImportOnError">Whether the import process need to be continued when error.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ImportFormData(Stream stream, Syncfusion.Pdf.Parsing.DataFormat dataFormat, bool continueImportOnError, CancellationToken cancellationToken)
        {
            // A null stream is ignored with no error, and nothing is imported.
            if (stream != null)
            {
                PdfDocumentManager.ImportFormData(this.documentManager!.LoadedDocument!, stream, dataFormat, continueImportOnError, cancellationToken);
            }
        }
        #endregion
 
        #region Annotation Event

        /// <summary>
        /// Called when a property of the form field is changed.
        /// </summary>
        /// <param name="sender">Which form field is responsible for this event.</param>
        /// <param name="e">Event Arguments.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "Private API")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FormField_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            FormFieldPropertyChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Called when tab key is pressed to navigate to other form fields.
        /// </summary>
        /// <param name="sender">Which form field is selected.</param>
        /// <param name="e">Event Arguments.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "Private API")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FormField_FormFieldFocusChanged(object? sender, FormFieldFocusChangedEvenArgs e)
        {
            FormFieldFocusChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Called when the property of annotation is changed.
        /// </summary>
        /// <param name="sender">Which annotation is responsible for this event.</param>
        /// <param name="e">Event Arguments.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "Private API")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Annotation_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            AnnotationPropertyChanged?.Invoke(sender, e);
        }

        #endregion
        #region Draw Annotations
         
         /// <summary>
         /// Called when rendering annotation in the viewer.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         internal void RenderAnnotations(PdfPageView page)
         {
             // The page is marked as parsing before any loading, so that
             // WaitForParsingPageAnnotations sees it is in progress and waits instead of returning
             // early.
             this.parsingAnnotationPageNumbers.Add(page.PageNumber);

             // When Settings reports nothing added to this page, this page's entries are cleared,
             // to be loaded again below.
             if (!this.Settings.IsAnnotationAddedToPage(page.PageNumber))
             {
                 foreach (var annotation in this.Annotations.Where(annotation => annotation.PageNumber == page.PageNumber).ToList()) this.Annotations.Remove(annotation);
             }
        
             if (this.documentManager!.LoadedDocument != null)
             {
                 // The page view's cached loaded page is used when present. Otherwise the page is
                 // taken from the document.
                 if (page.loadedPage != null)
                 {
                     this.LoadAnnotations(page.loadedPage, page.PageNumber);
                 }
                 else
                 {
                     // PageNumber is one-based and Pages is zero-based, so page 3 reads Pages[2].
                     PdfLoadedPage? loadedPage = this.documentManager.LoadedDocument.Pages[page.PageNumber - 1] as PdfLoadedPage;
                     if (loadedPage != null)
                     {
                         this.LoadAnnotations(loadedPage, page.PageNumber);
                     }
                 }
             }

             // The page counts as parsed once its annotations are loaded, or at once when there is
             // no document to load them from, so that no wait for it is left spinning.
             this.parsedAnnotationPageNumbers.Add(page.PageNumber);
         }
        #endregion
        
        /// <summary>
        /// Called when rendering form fields in the viewer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RenderFormFields(PdfPageView page)
        {
            // Form fields are loaded for the whole document on every page call. Text markup is
            // then loaded only for the given page.
            if (this.documentManager!.LoadedDocument != null)
            {
                this.LoadFormFields(this.documentManager.LoadedDocument);
            }

            LoadTextMarkup(page.PageNumber);
        }
        
        /// <summary>
        /// Called when set the document manager instance to annotation creation.
        /// </summary>
        /// <param name="documentManager">Document manager instance to set.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetDocumentManager(PdfDocumentManager documentManager)
        {
            this.documentManager = documentManager;
            // Custom bookmarks are read as soon as a document manager is set, so CustomBookmarks
            // reflects the new document before any save.
            if (this.documentManager != null)
            {
                this.GetLoadedCustomBookmarks();
            }
        }
        
        /// <summary>
        /// Called when refresh the annotation in the viewer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RefreshAnnotations()
        {
            if (this.documentManager != null)
            {
                // Only pages that Settings reports as having added annotations are re-rendered.
                // Every non-null page is invalidated either way, so all of them redraw.
                foreach (PdfPageView? page in this.documentManager!.Pages)
                {
                    if (page != null && this.Settings.IsAnnotationAddedToPage(page.PageNumber))
                    {
                        this.RenderAnnotations(page);
                        this.RenderFormFields(page);
                    }

                    page?.Invalidate();
                }
            }
        }
        
        /// <summary>
        /// Called when an on unload this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Unload()
        {
            // Widgets and the annotation map are always cleared. Settings are unloaded and the
            // document reference dropped only when a document manager is set. Annotations,
            // FormFields and CustomBookmarks are not cleared here.
            this.FormWidgets.Clear();
            this.PdfAnnotationMap.Clear();
            if (this.documentManager != null)
            {
                // The document manager is marked not ready before Settings is unloaded.
                this.documentManager!.IsDocumentReady = false;
                this.Settings.Unload();
                this.pdfLoadedDocument = null;
            }
        }
        #region Link Annotation
        
        /// <summary>
        /// Called when rendering link annotation over the document.
        /// </summary>
        /// <param name="pageView">Page view for the link annotation.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RenderLinkAnnotations(PdfPageView pageView)
        {
            // Link views are drawn only for pages that already hold a loaded page and when a
            // document manager is set. Otherwise the call does nothing.
            if (pageView.loadedPage != null && this.documentManager != null)
            {
                pageView.DrawLinkViews();
            }
        }
        #endregion
        #region Form Field
        /// <summary>
        /// Called when a form item is tapped.
        /// </summary>
        /// <param name="formItem"><see cref="FormWidget"/></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnFormFieldTapped( FormWidget? formItem)
        {
            // The tapped widget may be null, and it is forwarded unchanged.
            FormFieldTapped?.Invoke(this, new FormFieldEventArgs() { FormField = formItem });
        }
        #endregion
         
        #region Link Navigation

        /// <summary>
        /// Called when a linkto URL is initiate navigation.
        /// </summary>
        /// <param name="linkView"><see cref="LinkView"/></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnLinkTapped(LinkView? linkView)
        {
            // The link view may be null, and it is forwarded unchanged.
            this.LinkTapped?.Invoke(this, new LinkTappedEventArgs(linkView));
        }
        #endregion
        #region Tapped Event
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnAnnotationContainerTapped()
        {
            this.AnnotationContainerTapped?.Invoke(this, new EventArgs());
        }
        #endregion
        #region FreeText Annotation
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnFreeTextDoubleTapped(Annotation stickyNoteAnnotation)
        {
            // The parameter carries whichever annotation was double-tapped and is passed on as it
            // stands.
            this.FreeTextAnnotationDoubleTapped?.Invoke(this, new AnnotationEventArgs() { Annotation = stickyNoteAnnotation });
        }
        #endregion
        #region Dispose Methods
        /// <summary>
        /// Dispose the resources of the <see cref="AnnotationsLoader"/> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Dispose()
        {
            // Disposing this loader also disposes the document manager it was given, so that
            // manager must not be used afterwards.
            this.Settings.Dispose();
            this.documentManager?.Dispose();
        }
        #endregion
    }
}
