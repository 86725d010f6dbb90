namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Contains the settings for the text markup annotations.
    /// </summary>
    public class TextMarkupAnnotationSettings : AnnotationAppearanceSettings
    {
    }
}
