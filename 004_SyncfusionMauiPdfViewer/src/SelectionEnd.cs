/// <summary>
/// Represents the end of a text selection.
/// </summary>
internal enum SelectionEnd
{
    /// <summary>
    /// Indicates the Start
    /// </summary>
    Start,
    /// <summary>
    /// Indicates the End
    /// </summary>
    End,
    /// <summary>
    /// Indicates the Both
    /// </summary>
    Both
}
