using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ComboBoxListView
    {
        private TapGestureRecognizer? tapRecognizer;

        /// <summary>
        /// Gets or sets a value indicating whether the list takes taps itself: a tap selects the row
        /// under it (see OnTap).
        /// </summary>
        internal bool HandleTouch
        {
            get => this.tapRecognizer != null;
            set
            {
                if (value && this.tapRecognizer == null)
                {
                    this.tapRecognizer = new TapGestureRecognizer();
                    this.tapRecognizer.Tapped += this.TapRecognizer_Tapped;
                    this.GestureRecognizers.Add(this.tapRecognizer);
                }
                else if (!value && this.tapRecognizer != null)
                {
                    this.tapRecognizer.Tapped -= this.TapRecognizer_Tapped;
                    this.GestureRecognizers.Remove(this.tapRecognizer);
                    this.tapRecognizer = null;
                }
            }
        }

        /// <summary>
        /// Passes a tap on to OnTap at its place among the rows, so a scrolled list hits the row
        /// shown under the finger.
        /// </summary>
        private void TapRecognizer_Tapped(object? sender, TappedEventArgs e)
        {
            Point? position = e.GetPosition(this.stackLayout);
            if (position.HasValue)
            {
                this.OnTap(position.Value);
            }
        }
    }
}
