using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the color settings for text highlighting during search operations in the PDF Viewer.
    /// </summary>
    /// <example>
    /// The following example demonstrates how to customize text search highlighting colors.
    /// <code lang="XAML">
    /// <![CDATA[
    /// <syncfusion:CalvaRo x:Name="PdfViewer">
    ///     <syncfusion:CalvaRo.TextSearchSettings>
    ///         <syncfusion:TextSearchSettings
    ///             CurrentMatchHighlightColor="Chartreuse"
    ///             OtherMatchesHighlightColor="Yellow" />
    ///     </syncfusion:CalvaRo.TextSearchSettings>
    /// </syncfusion:CalvaRo>
    /// ]]>
    /// </code>
    /// <code lang="C#">
    /// <![CDATA[
    /// var pdfViewer = new CalvaRo();
    /// var searchSettings = new TextSearchSettings();
    /// searchSettings.CurrentMatchHighlightColor = Colors.Chartreuse;
    /// searchSettings.OtherMatchesHighlightColor = Colors.Yellow;
    /// pdfViewer.TextSearchSettings = searchSettings;
    /// ]]>
    /// </code>
    /// </example>
    public class TextSearchSettings
    {
        /// <summary>
        /// Sets the color used to highlight the current search match.
        /// </summary>
        public Color CurrentMatchHighlightColor { get; set; }

        /// <summary>
        /// Sets the color used to highlight other search matches.
        /// </summary>
        public Color OtherMatchesHighlightColor { get; set; }
    }
}
