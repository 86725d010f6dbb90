using System.Collections.Generic;
using Microsoft.Maui.Graphics;

internal partial class TextMarkupRequestedEventArgs
{
    /// <summary>Asks for a text markup of the given type over the selected text.</summary>
    internal TextMarkupRequestedEventArgs(string selectedText, int pageNumber, List<Rect> textBoundsInPixels, string textMarkupAnnotationType)
        : this(textMarkupAnnotationType)
    {
        this.SelectedText = selectedText;
        this.PageNumber = pageNumber;
        this.TextBoundsInPixels = textBoundsInPixels;
    }

    internal string SelectedText { get; }

    /// <summary>The number of the page the text lies on, from 1.</summary>
    internal int PageNumber { get; }

    /// <summary>The bounds of the selected text's lines on the page, in view pixels.</summary>
    internal List<Rect> TextBoundsInPixels { get; }
}
