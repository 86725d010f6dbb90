using System;
using System.Collections.Generic;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Provides data for the <see cref="CalvaRo.DocumentLoaded"/> event.
    /// </summary>
    public class DocumentLoadedEventArgs : EventArgs
    {
        internal DocumentLoadedEventArgs(int pageCount)
        {
            this.PageCount = pageCount;
        }

        /// <summary>
        /// Gets the number of pages in the loaded document.
        /// </summary>
        public int PageCount { get; }
    }

    /// <summary>
    /// Provides data for the <see cref="CalvaRo.DocumentLoadFailed"/> event.
    /// </summary>
    public class DocumentLoadFailedEventArgs : EventArgs
    {
        internal DocumentLoadFailedEventArgs(string message, string errorDetails)
        {
            this.Message = message;
            this.ErrorDetails = errorDetails;
        }

        /// <summary>
        /// Gets the reason the document did not load.
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// Gets the details of the error.
        /// </summary>
        public string ErrorDetails { get; }
    }

    /// <summary>
    /// Provides data for a form field tap.
    /// </summary>
    internal class FormFieldEventArgs : EventArgs
    {
        internal FormWidget? FormField { get; set; }
    }

    /// <summary>
    /// Provides data for the focus changes of a form field.
    /// </summary>
    internal class FormFieldFocusChangedEvenArgs : EventArgs
    {
        internal FormFieldFocusChangedEvenArgs(FormField formField, bool hasFocus)
        {
            this.FormField = formField;
            this.HasFocus = hasFocus;
        }

        internal FormField FormField { get; }

        internal bool HasFocus { get; }
    }

    /// <summary>
    /// Provides data for an ink annotation whose strokes the eraser changed.
    /// </summary>
    internal class InkErasedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The pages that the viewport shows, before and after a scroll.
    /// </summary>
    internal class PagesChangedEventArgs : EventArgs
    {
        internal PagesChangedEventArgs(int startPageIndex, int endPageIndex, Dictionary<int, Rect> viewportPages, ViewportManager viewportManager)
        {
            this.CurrentStartPageIndex = startPageIndex;
            this.CurrentEndPageIndex = endPageIndex;
            this.ViewportPages = viewportPages;
            this.ViewportManager = viewportManager;
        }

        internal int CurrentStartPageIndex { get; set; }

        internal int CurrentEndPageIndex { get; set; }

        internal int PreviousStartPageIndex { get; set; }

        internal int PreviousEndPageIndex { get; set; }

        internal Dictionary<int, Rect> ViewportPages { get; set; }

        internal ViewportManager ViewportManager { get; }

        internal ScrollStatus VerticalScrollState { get; set; }

        /// <summary>
        /// Set when the shown pages were cleared, so that the next scroll asks for them again.
        /// </summary>
        internal bool cleared;
    }

    /// <summary>
    /// The page a single-page scroll goes to.
    /// </summary>
    internal class SinglePageScrollArgs
    {
        internal SinglePageScrollArgs(int pageNumber, double offset)
        {
            this.PageNumber = pageNumber;
            this.Offset = offset;
        }

        internal int PageNumber { get; }

        internal double Offset { get; }
    }

    /// <summary>
    /// Asks the single-page view to show a page.
    /// </summary>
    internal class SinglePageScrollEventArgs : EventArgs
    {
        internal SinglePageScrollEventArgs(SinglePageScrollArgs args, bool isIntermediateScrolling, bool isBackward = false)
        {
            this.Args = args;
            this.IsIntermediateScrolling = isIntermediateScrolling;
            this.IsBackward = isBackward;
        }

        internal SinglePageScrollArgs Args { get; }

        internal bool IsIntermediateScrolling { get; }

        internal bool IsBackward { get; }
    }
}
