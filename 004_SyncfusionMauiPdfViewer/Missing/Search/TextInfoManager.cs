using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf;

#nullable disable

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class TextInfoManager
    {
        /// <summary>
        /// Drops the selection and asks the views to clear its highlight. The page texts stay.
        /// </summary>
        /// <summary>Where the pointer selecting text is, in page points; a selection end falls on the word there.</summary>
        private Point? pointerInPoints;

        /// <summary>
        /// Selects from the pointer, in the page's pixels: a press starts a new selection at the word
        /// under it, a move takes the selection's end to the word under it.
        /// </summary>
        internal void SelectTextAt(int pageNumber, Point positionInPixels, SelectionEnd selectionEnd)
        {
            if (selectionEnd == SelectionEnd.Start)
            {
                this.ClearSelectionInfo();
            }

            double zoomFactor = this.documentManager.GetZoomFactor(pageNumber) * this.documentManager.ZoomPercentage;
            this.pointerInPoints = new Point(positionInPixels.X / zoomFactor, positionInPixels.Y / zoomFactor);
            this.SelectText(pageNumber, positionInPixels, selectionEnd);
        }

        /// <summary>The pointer is let go: the selection is told, or the context menu is asked for.</summary>
        internal void EndSelection()
        {
            this.UpdateSelectedText();
        }

        /// <summary>The first and last characters of the word of the line under the pointer.</summary>
        private (int Start, int End) WordAtPointer(TextLine line)
        {
            var letters = line.LetterBounds;
            int index = 0;
            if (this.pointerInPoints is Point pointer && letters.Count > 0)
            {
                index = Enumerable.Range(0, letters.Count).OrderBy(i => System.Math.Abs(letters[i].X + (letters[i].Width / 2) - pointer.X)).First();
            }

            index = System.Math.Min(index, line.Text.Length - 1);
            int start = index, end = index;
            while (start > 0 && !char.IsWhiteSpace(line.Text[start - 1]))
            {
                start--;
            }

            while (end < line.Text.Length - 1 && !char.IsWhiteSpace(line.Text[end + 1]))
            {
                end++;
            }

            return (start, end);
        }

        private void ClearTextInfo()
        {
            this.ClearSelectionInfo();
            this.isSelectionChanged = false;
            this.SelectionClearRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Resets both ends of the selection, its text and its line bounds; the selection page stays.
        /// </summary>
        private void ClearSelectionInfo()
        {
            this.CurrentStartLineIndex = this.CurrentEndLineIndex = 0;
            this.CurrentStartWordIndex = this.CurrentEndWordIndex = 0;
            this.CurrentStartCharacterIndex = this.CurrentEndCharacterIndex = 0;
            this.previousSelectionEnd = SelectionEnd.Start;
            this.SelectedText = new StringBuilder();
            this.SelectedTextLineBoundsInPixels = new List<Rect>();
        }

        /// <summary>
        /// Selecting on another page than the current selection's starts a new selection there.
        /// </summary>
        private void UpdateTextSelectionPageNumber(int pageNumber)
        {
            if (this.CurrentSelectionPageNumber != pageNumber)
            {
                this.ClearSelectionInfo();
                this.CurrentSelectionPageNumber = pageNumber;
            }
        }

        /// <summary>
        /// Makes the selection's ends that lie on the line take the whole of it: the start from its
        /// first character, the end to its last.
        /// </summary>
        private void RepairTextLine(TextLine textLine)
        {
            if (this._currentStartLineIndex == textLine.Index)
            {
                this.CurrentStartCharacterIndex = 0;
            }

            if (this._currentEndLineIndex == textLine.Index)
            {
                this.CurrentEndCharacterIndex = Math.Max(0, textLine.Text.Length - 1);
            }
        }

        /// <summary>
        /// Swaps the start and the end of the selection, so the end being dragged becomes the other one.
        /// </summary>
        private void SwapSelectionInfo(SelectionEnd selectionEnd)
        {
            (this._currentStartLineIndex, this._currentEndLineIndex) = (this._currentEndLineIndex, this._currentStartLineIndex);
            (this._currentStartWordIndex, this._currentEndWordIndex) = (this._currentEndWordIndex, this._currentStartWordIndex);
            (this._currentStartCharacterIndex, this._currentEndCharacterIndex) = (this._currentEndCharacterIndex, this._currentStartCharacterIndex);
            this.previousSelectionEnd = selectionEnd == SelectionEnd.Start ? SelectionEnd.End : SelectionEnd.Start;
        }

        /// <summary>
        /// Moves the given end of the selection to the line (a new selection starts with both ends on
        /// it), then takes the selected text and the bounds of its lines in view pixels. A word or
        /// character index of -1 takes the line from its start (for the start) or to its end (for
        /// the end).
        /// </summary>
        private void UpdateSelectionInfo(SelectionEnd selectionEnd, int pageNumber, int lineIndex, int wordIndex, int characterIndex)
        {
            var lines = this.pageText[pageNumber];
            bool isNewSelection = this.SelectedText == null || this.SelectedText.Length == 0;
            // Without a character index the selection ends on the word under the pointer.
            var word = this.WordAtPointer(lines[lineIndex]);
            if (selectionEnd != SelectionEnd.End || isNewSelection)
            {
                this.CurrentStartLineIndex = lineIndex;
                this.CurrentStartWordIndex = wordIndex;
                this.CurrentStartCharacterIndex = characterIndex < 0 ? word.Start : characterIndex;
            }

            if (selectionEnd != SelectionEnd.Start || isNewSelection)
            {
                this.CurrentEndLineIndex = lineIndex;
                this.CurrentEndWordIndex = wordIndex;
                this.CurrentEndCharacterIndex = characterIndex < 0 ? word.End : characterIndex;
            }

            bool inOrder = this._currentStartLineIndex < this._currentEndLineIndex
                || (this._currentStartLineIndex == this._currentEndLineIndex && this._currentStartCharacterIndex <= this._currentEndCharacterIndex);
            var (firstLine, firstCharacter) = inOrder ? (this._currentStartLineIndex, this._currentStartCharacterIndex) : (this._currentEndLineIndex, this._currentEndCharacterIndex);
            var (lastLine, lastCharacter) = inOrder ? (this._currentEndLineIndex, this._currentEndCharacterIndex) : (this._currentStartLineIndex, this._currentStartCharacterIndex);

            double zoomFactor = this.documentManager.GetZoomFactor(pageNumber) * this.documentManager.ZoomPercentage;
            double pageWidth = this.documentManager.GetPageSize(pageNumber - 1).Width;
            var text = new StringBuilder();
            var bounds = new List<Rect>();
            for (int index = firstLine; index <= lastLine; index++)
            {
                var line = lines[index];
                int from = index == firstLine ? Math.Min(firstCharacter, line.Text.Length) : 0;
                int to = index == lastLine ? Math.Min(lastCharacter, line.Text.Length - 1) : line.Text.Length - 1;
                if (index > firstLine)
                {
                    text.Append(Environment.NewLine);
                }

                text.Append(line.Text, from, Math.Max(0, to - from + 1));
                var letters = line.LetterBounds.Skip(from).Take(Math.Max(0, to - from + 1)).ToList();
                var lineBounds = line.Bounds;
                double left = letters.Count > 0 ? letters.Min(letter => letter.X) : lineBounds.X;
                double right = letters.Count > 0 ? letters.Max(letter => letter.X + letter.Width) : lineBounds.X + lineBounds.Width;
                var rect = new Rect(left * zoomFactor, lineBounds.Y * zoomFactor, (right - left) * zoomFactor, lineBounds.Height * zoomFactor);
                if (this.Direction == FlowDirection.RightToLeft)
                {
                    rect.X = pageWidth - rect.Right;
                }

                bounds.Add(rect);
            }

            this.SelectedText = text;
            this.SelectedTextLineBoundsInPixels = bounds;
            this.CurrentSelectionPageNumber = pageNumber;
            this.previousSelectionEnd = selectionEnd;
            this.isSelectionChanged = true;
        }
    }
}
