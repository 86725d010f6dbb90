using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{

    internal partial class SwipeUpView : ContentView
    {
    }

    internal partial class MaterialButton : Button
    {
    }

    internal partial class InteractiveElement
    {
    }

    internal partial class SignatureItem
    {
    }
}
