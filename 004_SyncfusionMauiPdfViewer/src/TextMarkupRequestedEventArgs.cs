using System;

#region TextMarkupRequestedEventArgs

/// <summary>
/// Event arguments for the TextMarkupRequested event.
/// </summary>
internal partial class TextMarkupRequestedEventArgs : EventArgs
{
    #region Properties

    /// <summary>
    /// Gets or sets the Type of the Text Markup Annotation that is requested to be added on the PDF document.
    /// </summary>
    internal string TextMarkupAnnotationType { get; set; }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes the TextMarkupRequestedEventArgs.
    /// </summary>
    internal TextMarkupRequestedEventArgs(string textMarkupAnnotationType)
    {
        // The type is a plain string, so no value is checked here. An unknown or empty name passes
        // through unchanged.
        this.TextMarkupAnnotationType = textMarkupAnnotationType;
    }

    #endregion
}

#endregion
