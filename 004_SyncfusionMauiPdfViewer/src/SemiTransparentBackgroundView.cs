/*
 * Provides a content view whose background is a solid black brush with partial alpha, giving a
 * translucent overlay.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal class SemiTransparentBackgroundView : ContentView
    {
        internal SemiTransparentBackgroundView()
        {
            this.Background = new SolidColorBrush(Color.FromArgb("#4C000000"));
        }
    }
}
