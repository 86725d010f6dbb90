/*
 * Loads a PDF from a stream or a byte array into a PdfLoadedDocument, works out a render rectangle
 * for each page, prepares form fields, and starts loading annotations on a long-running task. A
 * load runs LoadNewDocument, then StartLoading (RealignPageBounds, then LoadPages), then LoadForm,
 * then LoadAnnotations. These steps share LoadedDocument, PageCount, m_pageSpacing and
 * m_totalDocumentHeight, so the order matters. Any exception from these steps goes to
 * HandledException, which raises either PasswordRequested or DocumentLoadingFailed.
 * UnloadCurrentDocument and Dispose release the document through ResetData, and
 * NotifyDocumentLoadingCompleted reports the final page count to listeners.
 */
namespace Syncfusion.Maui.PdfViewer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.Maui.Graphics;
    using Syncfusion.Pdf;
    using Syncfusion.Pdf.Parsing;
    using Syncfusion.Pdf.Security;

    internal partial class PdfDocumentManager : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// LoadAnnotations copies this reference when it starts its task, so a later reassignment
        /// does not affect a load already running.
        /// </summary>
        internal AnnotationsLoader annotationsLoader;

        int m_pageCount;
        /// <summary>
        /// Maps each page index to a rectangle whose X is 0, whose Y is an offset built from page
        /// spacing, and whose width and height are pixel sizes; LoadPages replaces the whole
        /// dictionary on every call.
        /// </summary>
        Dictionary<int, Rect> m_pageBounds;
        double maxPageWidth;
        PdfPageContentManager m_pageContentManager;
        PdfLoadedDocument RenderingLoadedDocument;
        /// <summary>
        /// LoadPages scales pages by the larger of this value and PageSizeMultiplier.
        /// </summary>
        double maxPageSizeMultiplier;
        internal string Password;
        /// <summary>
        /// Holds the spacing that RealignPageBounds computed for the last page; LoadPages
        /// multiplies it to get page Y offsets.
        /// </summary>
        double m_pageSpacing;
        double m_totalDocumentHeight;
        double deviceDensity;
        PdfLoadedDocument loadedDocument;
        double pageSizeMultiplier;
        TextInfoManager m_textInfoManager;
        DocumentLoadedEventArgs m_documentLoadedEventArgs;
        /// <summary>
        /// A positive value makes LoadForm record a form scale factor for each page; null or zero
        /// skips that step.
        /// </summary>
        private double? m_screenSpace;
        private FlattenOptions? flattenOptions;
        private CancellationTokenSource? m_cancellationTokenSource;
        /// <summary>
        /// While true, StartLoading computes no page bounds; a zero-page load and
        /// NotifyDocumentLoadingCompleted both reset it to false.
        /// </summary>
        private bool loadPagesCancelled;
        private Task annotationsLoadingTask;
        private bool cancelAnnotationsLoadingTask;
        bool isLoadingInProgress;

        internal double PageSizeMultiplier
        {
            get => pageSizeMultiplier;
            set => pageSizeMultiplier = value;
        }
        internal double DeviceDensity { set => deviceDensity = value; }
        internal TextInfoManager TextInfoManager { set => m_textInfoManager = value; }
        internal int PageCount { get => m_pageCount; private set => m_pageCount = value; }
        internal CancellationTokenSource CancellationTokenSource { set => m_cancellationTokenSource = value; }
        internal bool IsLoadingInProgress { set => isLoadingInProgress = value; }
        
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        internal event EventHandler<DocumentLoadedEventArgs> DocumentLoadingCompleted;

        internal event EventHandler<DocumentLoadFailedEventArgs> DocumentLoadingFailed;

        internal event EventHandler<PasswordRequestedEventArgs> PasswordRequested;

        internal event EventHandler<EventArgs?> PasswordVerified;

        #endregion

        #region Event handling

        /// <summary>
        /// When called without an argument, CallerMemberName fills in the name of the calling
        /// property.
        /// </summary>
        void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Properties

        internal Dictionary<int, Rect> PagesBoundsInfo
        {
            get => m_pageBounds;
            private set => m_pageBounds = value;
        }

        internal double MaxPageWidth
        {
            set => maxPageWidth = value;
        }

        internal PdfPageContentManager PageContentManager
        {
            get => m_pageContentManager;
            private set => m_pageContentManager = value;
        }

        private double MaxPageSizeMultiplier
        {
            set => maxPageSizeMultiplier = value;
        }

        internal PdfLoadedDocument LoadedDocument
        {
            get => loadedDocument;
            private set => loadedDocument = value;
        }

        #endregion

        #region 

        /// <summary>
        /// The document is built and its page context loaded before any shared state is touched, so
        /// a failing constructor leaves the current LoadedDocument as it was, and HandledException
        /// relies on that.
        /// </summary>
        internal void LoadNewDocument(Stream documentStream,
            string password = null, FlattenOptions? flattenOptions = FlattenOptions.None, double? screenSpace = null)
        {
            try
            {
                IsLoadingInProgress = true;
                m_screenSpace = screenSpace;
                this.flattenOptions = flattenOptions;

                RenderingLoadedDocument = new PdfLoadedDocument(documentStream, password);
                // Page contexts are loaded once, up front, so that Pages can be counted and
                // measured in the steps below.
                if (!RenderingLoadedDocument.PageContext.IsLoaded)
                    RenderingLoadedDocument.PageContext.Load();

                PageCount = RenderingLoadedDocument.Pages.Count;

                // Cancels the token source from an earlier load; LoadPages later reads
                // m_cancellationTokenSource.Token, so the CancellationTokenSource setter must have
                // been called before a load.
                m_cancellationTokenSource?.Cancel();

                // A document with no pages has no page loading to finish, so the loading flags are
                // cleared here.
                if(PageCount == 0)
                {
                    IsLoadingInProgress = false;
                    loadPagesCancelled = false;
                }

                // StartLoading, LoadForm and HandledException all read LoadedDocument, so it is
                // assigned before they run.
                LoadedDocument = RenderingLoadedDocument;
                Password = password;
                StartLoading(password);
                LoadForm();
                LoadAnnotations();
            }
            catch (Exception exception)
            {
                HandledException(exception, documentStream, password);
            }
        }

        /// <summary>
        /// Takes the same steps as the stream overload, and hands the byte array to
        /// HandledException as the document source.
        /// </summary>
        internal void LoadNewDocument(byte[] documentBytes,
            string password = null, FlattenOptions? flattenOptions = FlattenOptions.None, double? screenSpace = null)
        {
            try
            {
                IsLoadingInProgress = true;
                m_screenSpace = screenSpace;
                this.flattenOptions = flattenOptions;
                RenderingLoadedDocument = new PdfLoadedDocument(documentBytes, password);
                if (!RenderingLoadedDocument.PageContext.IsLoaded)
                    RenderingLoadedDocument.PageContext.Load();

                PageCount = RenderingLoadedDocument.Pages.Count;

                m_cancellationTokenSource?.Cancel();

                if (PageCount == 0)
                {
                    IsLoadingInProgress = false;
                    loadPagesCancelled = false;
                }

                LoadedDocument = RenderingLoadedDocument;
                Password = password;
                StartLoading(password);
                LoadForm();
                LoadAnnotations();
            }
            catch (Exception exception)
            {
                HandledException(exception, documentBytes, password);
            }
        }

        /// <summary>
        /// Runs the annotation load as a long-running task so that the caller is not blocked;
        /// annotationsLoadingTask keeps the task for AwaitAnnotationsLoadingTaskCompletion.
        /// </summary>
        private void LoadAnnotations()
        {
            var annotations = annotationsLoader;
            annotationsLoadingTask = Task.Factory.StartNew(() => { LoadDocumentAnnotations(annotations); }, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Stores the cancel flag before the blocking Wait, which needs LoadAnnotations to have
        /// started a task first.
        /// </summary>
        internal void AwaitAnnotationsLoadingTaskCompletion(bool cancelCurrentTask = false)
        {
            cancelAnnotationsLoadingTask = cancelCurrentTask;
            annotationsLoadingTask.Wait();
        }

        /// <summary>
        /// A password error raises PasswordRequested when no document is loaded; otherwise it
        /// reports a failure. Every other exception is reported as a failure with an empty message.
        /// </summary>
        private void HandledException(Exception exception, object documentSource, string password)
        {
            if (exception is PdfException)
            {
                // Matches the library's password error by its exact text, using an ordinal
                // comparison.
                if (exception.Message.Equals("Password is required or incorrect.", StringComparison.Ordinal))
                {
                    // LoadedDocument is still null after an unload or before the first load, so
                    // the user is asked for a password instead of getting an error.
                    if (LoadedDocument == null)
                    {
                        InvokePasswordRequestEvent(documentSource);
                    }
                    else
                    {
                        string message = "Cannot load document";
                        // A password that is not empty is taken as a wrong password; a null or
                        // empty one gives the generic message.
                        if (password != null && password.Length > 0)
                            message = "The password you entered is wrong.";
                        InvokeDocumentLoadFailed(exception, message);
                    }
                }
                else
                {
                    InvokeDocumentLoadFailed(exception, string.Empty);
                }
            }
            else if (exception is Exception)
            {
                InvokeDocumentLoadFailed(exception, string.Empty);
            }
        }

        /// <summary>
        /// Does nothing unless a document was created for rendering; otherwise it frees the
        /// document and then clears the annotations.
        /// </summary>
        internal void UnloadCurrentDocument()
        {
            if (RenderingLoadedDocument != null)
            {
                ResetData();
                AnnotationFilter.ClearAnnotations();
            }
        }

        #endregion

        #region Event Invoke Methods

        internal void InvokeDocumentLoadFailed(Exception exception, string message)
        {
            // Passes exception.ToString(), which includes the exception type and stack trace as
            // well as the message.
            DocumentLoadingFailed?.Invoke(this, new DocumentLoadFailedEventArgs(message, exception.ToString()));
        }

        /// <summary>
        /// Password still holds the value from an earlier load, because ResetData never clears it;
        /// if nothing subscribes to PasswordVerified, that stale password is dropped and the page
        /// count is reset before the request is raised.
        /// </summary>
        private void InvokePasswordRequestEvent(object documentSource)
        {
            var IsPasswordPropertyHidden = false;
            if (Password != null && PasswordVerified == null)
            {
                IsPasswordPropertyHidden = true;
                Password = null;
                PageCount = 0;
            }
            PasswordRequested?.Invoke(this, new PasswordRequestedEventArgs(documentSource, IsPasswordPropertyHidden));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Records a form flattening scale factor for each page when screen space is given, then
        /// sets up highlight colours, optional form flattening and field instances, but only if the
        /// document has form fields.
        /// </summary>
        private void LoadForm()
        {
            if (m_screenSpace != null && m_screenSpace > 0)
            {
                double target = 0.1d;
                for (int i = 0; i < PageCount; i++)
                {
                    var page = LoadedDocument.Pages[i];
                    // The factor is width divided by screen space, capped at 0.1; for example,
                    // width 612 on 1200 gives 0.51, which becomes 0.1, while width 60 gives 0.05.
                    var pageSize = (float)Math.Min(target, page.Size.Width / m_screenSpace.Value);
                    LoadedDocument.FlattenOption.FormFlattenOptions.PageValues.Add(i, new FlattenFormInfo() { PageScaleFactor = pageSize });
                }
            }
            if (LoadedDocument.Form != null && LoadedDocument.Form.Fields.Count > 0)
            {
                LoadedDocument.FormFieldColorPallete.Type = FormFieldColorPalleteType.FormField;
                // Fields are highlighted in a blue with alpha 25, and the unhighlight colour has
                // alpha 0, so fields that are not highlighted show no tint.
                LoadedDocument.FormFieldColorPallete.HighlightFormFieldColor = System.Drawing.Color.FromArgb(25, 0, 100, 255);
                LoadedDocument.FormFieldColorPallete.UnHighlightFormFieldColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);

                if (flattenOptions.HasValue)
                {
                    // Both the Form and the FormWithAnnotations options flatten form fields; None,
                    // or any other value, leaves the fields interactive.
                    if (flattenOptions == (FlattenOptions.Form) || flattenOptions == (FlattenOptions.FormWithAnnotations))
                        LoadedDocument.FormSettings.FlattenOptions.Add(FlattenOptions.Form);
                }
                FormFieldsFilter.InstantiateFormFields();
            }
        }

        /// <summary>
        /// RealignPageBounds must run first, because LoadPages places the last page using the
        /// spacing and total height that it leaves behind.
        /// </summary>
        private void StartLoading(string? password = null)
        {
            if (!loadPagesCancelled)
            {
                RealignPageBounds();
                LoadPages(null);
            }
        }

        /// <summary>
        /// Builds PagesBoundsInfo with three rules: the first page and the last page get bounds
        /// sized for a high-resolution render, and every other page is sized from the multipliers
        /// and the page count.
        /// </summary>
        private void LoadPages(object? stateInfo)
        {
            CancellationToken cancellationToken = m_cancellationTokenSource.Token;
            // The dictionary is replaced before the null check, so a missing document leaves the
            // page bounds empty.
            PagesBoundsInfo = new Dictionary<int, Rect>();
            double pageSize = 0;

            if (LoadedDocument == null)
            {
                return;
            }

            for (int index = 0; index < PageCount; index++)
            {
                var page = LoadedDocument.Pages[index];
                double width = page.Size.Width;
                double height = page.Size.Height;
                // The larger of the two multipliers drives every size below except the
                // small-document case, which uses PageSizeMultiplier alone.
                double maxMultiplier = Math.Max(PageSizeMultiplier, maxPageSizeMultiplier);
                double right;
                double bottom;
                // to button bottom most only the last page is loaded
                if (index == PageCount - 1)
                {                    
                    // A portrait page is scaled to a width of about 720 units; for 612x792 with a
                    // multiplier of 1, pageSize is 612/719=0.851, right is 612.9 and bottom is
                    // 930.5.
                    if (width < height)
                    {
                        pageSize = width / 719;
                        right = (720 * maxMultiplier) * pageSize;
                        bottom = (height / pageSize) * maxMultiplier;

                        // A page that would come out too tall is scaled by height instead; for
                        // 612x1008, bottom 1184 is over 1000, so pageSize is 1008/1440=0.7, bottom
                        // is 1512 and right is 874.3.
                        if (bottom > 1000)
                        {
                            pageSize = height / 1440;
                            bottom = (2160 * maxMultiplier) * pageSize;
                            right = (width / pageSize) * maxMultiplier;
                        }
                    }
                    else
                    {
                        pageSize = height / 719;
                        bottom = (720 * maxMultiplier) * pageSize;
                        right = (width / pageSize) * maxMultiplier;

                        if (right > 1000)
                        {
                            pageSize = width / 1440;
                            right = (2160 * maxMultiplier) * pageSize;
                            bottom = (height / pageSize) * maxMultiplier;
                        }
                    }
                    
                    // Only the last page's Y adds the total document height from RealignPageBounds
                    // to the spacing multiplied by the page count; with a single page, that page
                    // takes this branch and not the first-page one.
                    PagesBoundsInfo.Add(PageCount - 1, new Rect(0, (m_pageSpacing * PageCount) + m_totalDocumentHeight, right, bottom));
                    break;
                }
                else
                {
                    //Code to render FirstPage with high resolution
                    if (index == 0)
                    {
                        // Uses the same sizing rules as the last page, but the first page's Y is
                        // just one spacing.
                        if (width < height)
                        {
                            pageSize = width / 719;
                            right = (720 * maxMultiplier) * pageSize;
                            bottom = (height / pageSize) * maxMultiplier;

                            //To render the rectangular portion
                            if (bottom > 1000)
                            {
                                pageSize = height / 1440;
                                bottom = (2160 * maxMultiplier) * pageSize;
                                right = (width / pageSize) * maxMultiplier;
                            }
                        }
                        else
                        {
                            pageSize = height / 719;
                            bottom = (720 * maxMultiplier) * pageSize;
                            right = (width / pageSize) * maxMultiplier;

                            //To render the rectangular portion
                            if (right > 1000)
                            {
                                pageSize = width / 1440;
                                right = (2160 * maxMultiplier) * pageSize;
                                bottom = (height / pageSize) * maxMultiplier;
                            }
                        }
                        PagesBoundsInfo.Add(index, new Rect(0, m_pageSpacing * (index + 1), right, bottom));
                        continue;
                    }
                }

                double right1;
                double bottom1;
                // With a multiplier under 6 and fewer than 200 pages, pages are sized in device
                // pixels; for example, 612x792 with a multiplier of 1 and a density of 2 gives
                // 1224x1584.
                if (maxMultiplier < 6 && PageCount < 200)
                {
                    right1 = width * PageSizeMultiplier * deviceDensity;
                    bottom1 = height*PageSizeMultiplier*deviceDensity;
                }
                else
                {
                    //To increase device independent pixel value based on the remaining page count & pageSizeMultiplier.
                    if(PageCount >= 20 && PageCount < 200)
                        right1 = 717 * maxMultiplier;
                    else if (PageCount >= 200 && PageCount < 800)
                        right1 = 714 * maxMultiplier;
                    else
                        right1 = 710 * maxMultiplier;

                    // Otherwise the width is fixed at 717, 714 or 710 times the multiplier,
                    // depending on the page count band (below 20 or from 800 up gives 710); for
                    // example, 300 pages at a multiplier of 1 gives right1 714, pageSize 0.857 and
                    // bottom1 924.
                    pageSize = width / right1;
                    bottom1 = (height / pageSize) * maxMultiplier;

                    // To render the rectangular portion
                    if (bottom1 > 1100)
                    {
                        // A result taller than 1100 is re-scaled from a fixed height of 1434, 1428
                        // or 1420 times the multiplier, using the same bands, and the width is
                        // derived from that height.
                        if (PageCount >= 20 && PageCount < 200)
                            bottom1 = 1434 * maxMultiplier;
                        else if (PageCount >= 200 && PageCount < 800)
                            bottom1 = 1428 * maxMultiplier;
                        else
                            bottom1 = 1420 * maxMultiplier;

                        pageSize = height / bottom1;
                        right1 = (width / pageSize) * maxMultiplier;
                    }
                }
                // Each middle page's Y is the spacing times (index + 1), whatever the heights of
                // the pages before it.
                PagesBoundsInfo.Add(index, new Rect(0, m_pageSpacing * (index + 1), right1, bottom1));
            }
        }

        /// <summary>
        /// Sums each page's height plus spacing into m_totalDocumentHeight, from zero, and leaves m_pageSpacing
        /// at the last page's value, which LoadPages then uses.
        /// </summary>
        private void RealignPageBounds()
        {
            double total = 0;
            m_totalDocumentHeight = 0;

            for (int i = 0; i < PageCount; i++)
            {
                var height = LoadedDocument.Pages[i].Size.Height;
                var width = LoadedDocument.Pages[i].Size.Width;
                double calculatedSpacing = 15;
                int episode = 1;
                // The integer arithmetic makes episode equal to i, so the spacing grows by 120 per
                // page: 15, 135, 255 and so on.
                episode = i * 1000 / 1000;
                calculatedSpacing += ((135 - 15) * episode);

                double width_new = 0;
                var pageSize = (float)LoadedDocument.Pages[i].Size.Width / (float)LoadedDocument.Pages[i].Size.Height;
                // Multiplying the height by the width-to-height ratio gives back roughly the page
                // width, within float precision.
                width_new = (height * pageSize);
                // A page wider than maxPageWidth adds its own height; if maxPageWidth was never
                // set and is 0, every page of positive width takes this branch.
                if (maxPageWidth < width_new)
                {
                    m_pageSpacing = calculatedSpacing;
                    m_totalDocumentHeight += height + m_pageSpacing;
                }
                else
                {
                    var pagewidth = LoadedDocument.Pages[i].Size.Width;
                    var pageheight = LoadedDocument.Pages[i].Size.Height;
                    if (pagewidth > pageheight)
                    {
                        // A landscape page adds its height scaled to maxPageWidth; for an 800x400
                        // page with maxPageWidth 600, the ratio is 2 and total is 600*0.5=300.
                        var two = (pagewidth / pageheight);
                        var newpagewidth = (maxPageWidth * two);
                        var widths_new = (maxPageWidth / newpagewidth);
                        total = maxPageWidth * widths_new;
                     
                        if (i == 0)
                        {
                            m_pageSpacing = calculatedSpacing;
                            m_totalDocumentHeight += (total + m_pageSpacing);
                        }
                        else
                        {
                            m_pageSpacing = calculatedSpacing;
                            m_totalDocumentHeight += (total + m_pageSpacing);
                        }
                    }
                    else
                    {
                        // A portrait or square page adds maxPageWidth itself as its height.
                        if (i == 0)
                        {
                            m_pageSpacing = calculatedSpacing;
                            m_totalDocumentHeight += (maxPageWidth + m_pageSpacing);
                        }
                        else
                        {
                            m_pageSpacing = calculatedSpacing;
                            m_totalDocumentHeight += (maxPageWidth + m_pageSpacing);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases the page renderer first, then the loaded document; it can be called repeatedly,
        /// because each step checks for null.
        /// </summary>
        private void ResetData()
        {
            PageContentManager?.DestroyCurrentPageContentProvider();

            if (LoadedDocument != null)
            {
                // The handler is detached before disposal so that the disposed document keeps no
                // reference to this manager.
                LoadedDocument.SavedToStream -= OnDocumentModified;
                if (LoadedDocument is { PageCollections: { PDFDocument: not null } })
                {
                    // Saving state and security objects are cleared on the inner document before
                    // Dispose runs.
                    LoadedDocument.PageCollections.PDFDocument.StateSave = false;
                    LoadedDocument.PageCollections.PDFDocument.SecurityObj = null;
                    LoadedDocument.PageCollections.PDFDocument.Encryptor = null;
                }
                LoadedDocument.Dispose();
                LoadedDocument = null;
            }
            // Only the reference is dropped here; this field is not disposed separately.
            if (RenderingLoadedDocument != null)
            {
                RenderingLoadedDocument = null;
            }
        }

        private void NotifyDocumentLoadingCompleted(int totalPagesParsed)
        {
            // A load that produced no page bounds reports zero pages, whatever count was parsed.
            PageCount = (m_pageBounds.Count == 0) ? 0 : totalPagesParsed;
            loadPagesCancelled = false;
            IsLoadingInProgress = false;
            m_documentLoadedEventArgs = new DocumentLoadedEventArgs(PageCount);
            // Listeners hear of completion only when at least one page was loaded.
            if (PageCount > 0)
                DocumentLoadingCompleted?.Invoke(this, m_documentLoadedEventArgs);


            // Names are passed explicitly; without them, CallerMemberName would supply this
            // method's name.
            OnPropertyChanged("PageCount");
            OnPropertyChanged("CurrentPageNumber");
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Tears down annotation loading before ResetData disposes the document.
        /// </summary>
        internal void Dispose()
        {
            DestroyAnnotationsLoadingThread();
            ResetData();
        }        

        #endregion
    }
}
