/*
 * Keeps the extracted text lines of each PDF page, finds which text line lies under a touch point,
 * and tracks the selection state that drives the viewer's selection events. StoreTextAsync fills
 * pageText in the background, page by page. Until a page has been stored, SelectWord, SelectText
 * and AsssignPageColumnsInfo leave its selection untouched, apart from the clearing described
 * below. Each of those three methods turns a pixel position into PDF points the same way: it
 * mirrors X for right-to-left flow, then divides by the document manager's zoom.
 * AsssignPageColumnsInfo sets the column flag that the other two pass to GetLineFromPosition, so
 * it should run before them for the same page. The hooks in this class raise the change, menu,
 * word and markup events; their handlers decide what happens next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf;
using System.Text;  
using System.Threading.Tasks;

#nullable disable

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the text information that got from the loaded PDF document.
    /// </summary>
    internal partial class TextInfoManager
    {
        #region Events

        /// <summary>
        /// Triggers on selection changed.
        /// </summary>
        internal event EventHandler SelectionInfoChanged;

        /// <summary>
        /// Triggers on selection started.
        /// </summary>
        internal event EventHandler SelectionStarted;

        /// <summary>
        /// Triggers to show context menu.
        /// </summary>
        internal event EventHandler ContextMenuNeeded;

        /// <summary>
        /// Triggers on word selected.
        /// </summary>
        internal event EventHandler WordSelected;

        /// <summary>
        /// Triggers on text markup is requested.
        /// </summary>
        internal event EventHandler<TextMarkupRequestedEventArgs> TextMarkupRequested;

        /// <summary>
        /// Triggers on selection changed.
        /// </summary>
        internal event EventHandler SelectionChanged;

        /// <summary>
        /// Triggers to clear existing selection.
        /// </summary>
        internal event EventHandler SelectionClearRequested;

        #endregion

        #region Fields

        /// <summary>
        /// Holds the reference of text collection.
        /// </summary>
        private Dictionary<int, TextLineCollection> pageText;

        /// <summary>
        /// Guards updates of the text collection.
        /// </summary>
        private readonly object pageTextLock = new object();

        /// <summary>
        /// Holds the start character index value for selected text.
        /// </summary>
        private int _currentStartCharacterIndex;

        /// <summary>
        /// Holds the end character index value for selected text.
        /// </summary>
        private int _currentEndCharacterIndex;

        /// <summary>
        /// Holds the start line index value for selected text.
        /// </summary>
        private int _currentStartLineIndex;

        /// <summary>
        /// Holds the end line index value for selected text.
        /// </summary>
        private int _currentEndLineIndex;

        /// <summary>
        /// Holds the start word index value for selected text.
        /// </summary>
        private int _currentStartWordIndex;

        /// <summary>
        /// Holds the end word index value for selected text.
        /// </summary>
        private int _currentEndWordIndex;

        /// <summary>
        /// Holds the value of selection is changed or not.
        /// </summary>
        private bool isSelectionChanged;

        /// <summary>
        /// Holds the value of column count for current selection page is more than one or not.
        /// </summary>
        private bool isMoreThanOneColumns;

        /// <summary>
        /// Holds the reference for previous selection change.
        /// </summary>
        private SelectionEnd previousSelectionEnd;

        /// <summary>
        /// Holds the reference for document manager.
        /// </summary>
        private PdfDocumentManager documentManager;

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets a vale indicating whether the selection is shown.
        /// </summary>
        internal bool IsSelectionBubbleBased { set; private get; }

        /// <summary>
        /// Gets a value indicates character bounds of selection start text.
        /// </summary>
        internal Rect? StartCharacterBounds { set; private get; }

        /// <summary>
        /// Gets a vale indicating the text selection settings.
        /// </summary>
        internal TextSelectionSettings Settings { set; private get; }

        /// <summary>
        /// Gets a vale indicating whether the text selection is enabled.
        /// </summary>
        internal bool EnableTextSelection { set; private get; }

        /// <summary>
        /// Gets a vale indicating whether the selected text line bounds.
        /// </summary>
        internal List<Rect> SelectedTextLineBoundsInPixels { get; set; }

        /// <summary>
        /// Gets the current selection page number.
        /// </summary>
        internal int CurrentSelectionPageNumber { set; get; }

        /// <summary>
        /// Holds the value of selected text.
        /// </summary>
        internal StringBuilder SelectedText { set; get; }

        /// <summary>
        /// Holds the value of flow direction.
        /// </summary>
        internal FlowDirection? Direction { set; private get; }

        #endregion

        #region Private Properties

        /// <summary>
        /// Sets the start character index value for selected text.
        /// </summary>
        private int CurrentStartCharacterIndex
        {
            // The property has only a setter, so the code reads the backing field directly. The
            // same pattern holds for the five index properties below.
            set
            {
                this._currentStartCharacterIndex = value;
            }
        }

        /// <summary>
        /// Sets the end character index value for selected text.
        /// </summary>
        private int CurrentEndCharacterIndex
        {
            set
            {
                this._currentEndCharacterIndex = value;
            }
        }

        /// <summary>
        /// Sets the start line index value for selected text.
        /// </summary>
        private int CurrentStartLineIndex
        {
            set
            {
                this._currentStartLineIndex = value;
            }
        }

        /// <summary>
        /// Sets the end line index value for selected text.
        /// </summary>
        private int CurrentEndLineIndex
        {
            set
            {
                this._currentEndLineIndex = value;
            }
        }

        /// <summary>
        /// Sets the start word index value for selected text.
        /// </summary>
        private int CurrentStartWordIndex
        {
            set
            {
                this._currentStartWordIndex = value;
            }
        }

        /// <summary>
        /// Sets the end word index value for selected text.
        /// </summary>
        private int CurrentEndWordIndex
        {
            set
            {
                this._currentEndWordIndex = value;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Method to dispose the objects in text info manager
        /// </summary>
        internal void Unload()
        {
            // Unload does nothing besides ClearTextInfo; the stored page text dictionary is left
            // as it is.
            this.ClearTextInfo();
        }

        /// <summary>
        /// Method to update the flow direction.
        /// </summary>
        internal void UpdateDirection(FlowDirection direction)
        {
            this.Direction = direction;
        }

        /// <summary>
        /// Method to update selection changed information.
        /// </summary>
        internal void InformSelectionChanged()
        {
            // Passing false means that after any existing selected text is cleared, the next
            // UpdateSelectedText raises ContextMenuNeeded instead of SelectionChanged.
            this.SetSelectionChanged(false);
        }

        /// <summary>
        /// Method to request text markup.
        /// </summary>
        internal void RequestTextMarkup(string textMarkupType)
        {
            // The event arguments, including the text read from SelectedText, are built only when
            // a handler is subscribed.
            if (this.TextMarkupRequested != null)
            {
                var textMarkupArgs = new TextMarkupRequestedEventArgs(this.SelectedText.ToString(), this.CurrentSelectionPageNumber, this.SelectedTextLineBoundsInPixels, textMarkupType);
                TextMarkupRequested(this, textMarkupArgs);
            }
        }

        /// <summary>
        /// Method to trigger word selection.
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="positionInPixels"></param>
        internal void SelectWord(int pageNumber, Point positionInPixels)
        {
            // The page number is recorded before the page text check below, so it changes even
            // when that page has no stored text yet.
            CurrentSelectionPageNumber = pageNumber;
            this.ClearSelectionInfo();

            // Page numbers are 1-based, and a page whose text StoreTextAsync has not yet stored is
            // ignored.
            if (pageNumber > 0 && this.pageText != null && this.pageText.ContainsKey(pageNumber))
            {
                var pageText = this.pageText[pageNumber];

                // Dividing pixels by this product gives PDF points. For example, with a product of
                // 1.5, the pixel point (300, 150) becomes (200, 100).
                double zoomFactor = this.documentManager.GetZoomFactor(pageNumber) * this.documentManager.ZoomPercentage;

                // Right-to-left layouts are mirrored against the page width, read with the 0-based
                // index pageNumber - 1. For example, with width 600, X = 100 becomes 500. Point is
                // a struct, so only the local copy changes.
                if (this.Direction == FlowDirection.RightToLeft)
                {
                    var pageWidth = this.documentManager.GetPageSize(pageNumber - 1).Width;
                    positionInPixels.X = pageWidth - positionInPixels.X;
                }

                var positionInPoints = new Point(positionInPixels.X / zoomFactor, positionInPixels.Y / zoomFactor);

                // TextInfo.Empty means no text line lies under the point. The column flag set by
                // AsssignPageColumnsInfo changes how the line is searched.
                var textLineInfo = pageText.GetLineFromPosition(positionInPoints, this.isMoreThanOneColumns);
                if (textLineInfo != TextInfo.Empty)
                {
                    // WordSelected carries no arguments. The selection state was already cleared
                    // above, so handlers start from an empty selection.
                    this.WordSelected?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Method to update the text selection.
        /// </summary>
        private void UpdateSelectedText()
        {
            // A pending change is reported once and then reset, so the next call with no new
            // change asks for the context menu instead.
            if (this.isSelectionChanged)
            {
                this.SelectionChanged?.Invoke(this, EventArgs.Empty);
                this.isSelectionChanged = false;
            }
            else
            {
                this.ContextMenuNeeded?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Method to update the value for text selection change.
        /// </summary>
        /// <param name="selectionChanged"></param>
        private void SetSelectionChanged(bool selectionChanged)
        {
            // Any existing selected text is cleared before the flag is stored, so the flag always
            // refers to a fresh selection.
            if (this.SelectedText != null && this.SelectedText.Length > 0)
            {
                this.ClearTextInfo();
            }

            this.isSelectionChanged = selectionChanged;
        }

        /// <summary>
        /// Method to assign document manager.
        /// </summary>
        /// <param name="pdfDocumentManager"></param>
        internal void AssignDocumentManager(PdfDocumentManager pdfDocumentManager)
        {
            this.documentManager = pdfDocumentManager;
        }

        /// <summary>
        /// Method to store the text async.
        /// </summary>
        /// <param name="pageNumber"></param>
        internal async void StoreTextAsync(int pageNumber)
        {
            // Because the method is async void, callers cannot await it. Selection calls for a
            // page that arrive before this finishes find no entry and do nothing.
            await Task.Run(() =>
            {
                var loadedDocument = this.documentManager.LoadedDocument;

                if (loadedDocument != null)
                {
                    // Pages beyond the document's page count are skipped, and the 1-based number
                    // maps to index pageNumber - 1.
                    if (loadedDocument.Pages.Count >= pageNumber)
                    {
                        var pageText = loadedDocument.Pages[pageNumber - 1].TextLines;
                        if (pageText != null && pageText.Count > 0)
                        {
                            // The collection is configured before it is published in the
                            // dictionary, so readers never see it half set up.
                            pageText.Orientation = TextOrientation.Horizontal;
                            pageText.IsMergeTableElements = false;
                            // Copy-on-write: a new dictionary is built and swapped in under the
                            // lock. Readers holding the old reference therefore never see it
                            // change while they use it.
                            lock (this.pageTextLock)
                            {
                                // If the page is already stored, the first stored collection is
                                // kept and the new one is dropped, which avoids a duplicate-key
                                // exception from Add.
                                if (this.pageText == null || !this.pageText.ContainsKey(pageNumber))
                                {
                                    var texts = this.pageText == null ? new Dictionary<int, TextLineCollection>() : new Dictionary<int, TextLineCollection>(this.pageText);
                                    texts.Add(pageNumber, pageText);
                                    this.pageText = texts;
                                }
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Method to select text in pdf.
        /// </summary>
        /// <param name="positionInPixels"></param>
        internal void SelectText(int pageNumber, Point positionInPixels, SelectionEnd selectionEnd)
        {
            // The selection page number is updated on every call, even when the page has no stored
            // text or the point hits no line.
            this.UpdateTextSelectionPageNumber(pageNumber);

            if (pageNumber > 0 && this.pageText != null && this.pageText.ContainsKey(pageNumber))
            {
                var pageText = this.pageText[pageNumber];

                double zoomFactor = this.documentManager.GetZoomFactor(pageNumber) * this.documentManager.ZoomPercentage;

                if (this.Direction == FlowDirection.RightToLeft)
                {
                    var pageWidth = this.documentManager.GetPageSize(pageNumber - 1).Width;
                    positionInPixels.X = pageWidth - positionInPixels.X;
                }

                var positionInPoints = new Point(positionInPixels.X / zoomFactor, positionInPixels.Y / zoomFactor);

                var textLineInfo = pageText.GetLineFromPosition(positionInPoints, this.isMoreThanOneColumns);

                if (textLineInfo != TextInfo.Empty)
                {
                    bool isSelectingWithinPage = selectionEnd == SelectionEnd.Start ? this._currentStartLineIndex == this._currentEndLineIndex : this._currentEndLineIndex == this._currentStartLineIndex;

                    if (isMoreThanOneColumns && selectionEnd is SelectionEnd.End ? this._currentStartLineIndex > this._currentEndLineIndex && isSelectingWithinPage : this._currentEndLineIndex > this._currentStartLineIndex && isSelectingWithinPage)
                    {
                        this.RepairTextLine(textLineInfo as TextLine);
                        this.SwapSelectionInfo(selectionEnd);
                    }

                    // The hit line's Index is recorded for whichever end is moving, with -1 passed
                    // for the remaining two arguments.
                    this.UpdateSelectionInfo(selectionEnd, pageNumber, (textLineInfo as TextLine).Index, -1, -1);
                    // Listeners are notified after every successful hit, so dragging either end
                    // produces a stream of updates.
                    this.SelectionInfoChanged?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    // A miss while dragging the end leaves the current selection as it is; a miss
                    // when starting a selection clears it.
                    if (selectionEnd == SelectionEnd.Start)
                    {
                        this.ClearSelectionInfo();
                        this.SelectionInfoChanged?.Invoke(this, EventArgs.Empty);
                    }
                }
            }
            else
            {
                // When the page text is missing, only a start request clears the selection and
                // notifies listeners; a moving end is ignored.
                if (selectionEnd == SelectionEnd.Start)
                {
                    this.ClearSelectionInfo();
                    this.SelectionInfoChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Method to assign page columns info.
        /// </summary>
        /// <param name="positionInPixels"></param>
        internal void AsssignPageColumnsInfo(Point positionInPixels, int pageNumber)
        {
            // The flag is reset first, so a page with no stored text, or a page number of 0 or
            // less, is treated as single-column.
            this.isMoreThanOneColumns = false;

            if (pageNumber > 0 && this.pageText != null && this.pageText.ContainsKey(pageNumber))
            {
                var pageText = this.pageText[pageNumber];

                double zoomFactor = this.documentManager.GetZoomFactor(pageNumber) * this.documentManager.ZoomPercentage;

                // The same right-to-left mirroring and zoom division as in SelectText are applied,
                // so the column test and the line search see the same point.
                if (this.Direction == FlowDirection.RightToLeft)
                {
                    var pageWidth = this.documentManager.GetPageSize(pageNumber - 1).Width;
                    positionInPixels.X = pageWidth - positionInPixels.X;
                }

                var positionInPoints = new Point(positionInPixels.X / zoomFactor, positionInPixels.Y / zoomFactor);
                // The column layout is judged at the touch point, so the result can differ across
                // regions of one page. It stays in effect until the next call.
                this.isMoreThanOneColumns = pageText.IsMorethanOneColumn(positionInPoints);
            }
        }
        #endregion
    }
}
