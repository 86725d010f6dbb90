using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class MaterialButton
    {
        /// <summary>
        /// The saved hover paint; the PointerEntered handler reads this field each time, so a later
        /// set takes effect on the next hover.
        /// </summary>
        private Paint? hoveredBackground;

        private Paint? pressedBackground;

        private Brush? normalBackground;

        private PointerGestureRecognizer? hoverRecognizer;

        private bool isPressTracked;

        /// <summary>The background while the pointer is over the button.</summary>
        internal Paint? HoveredBackground
        {
            get => this.hoveredBackground;
            set
            {
                this.hoveredBackground = value;
                if (this.hoverRecognizer == null)
                {
                    // The recognizer is made and added only on the first set; later sets change
                    // just the paint, so handlers are never added twice.
                    this.hoverRecognizer = new PointerGestureRecognizer();
                    this.hoverRecognizer.PointerEntered += (sender, e) => this.ShowBackground(this.hoveredBackground);
                    this.hoverRecognizer.PointerExited += (sender, e) => this.ShowBackground(null);
                    this.GestureRecognizers.Add(this.hoverRecognizer);
                }
            }
        }

        /// <summary>The background while the button is pressed.</summary>
        internal Paint? PressedBackground
        {
            get => this.pressedBackground;
            set
            {
                if (!this.isPressTracked)
                {
                    // The flag keeps repeated sets from hooking Pressed and Released again.
                    this.isPressTracked = true;
                    this.Pressed += (sender, e) => this.ShowBackground(this.pressedBackground);
                    this.Released += (sender, e) => this.ShowBackground(null);
                }

                this.pressedBackground = value;
            }
        }

        /// <summary>The text colour the button takes in place of its style's.</summary>
        internal Color ButtonTextColorOverrode
        {
            get => this.TextColor;
            set => this.TextColor = value;
        }

        /// <summary>Shows the paint as the background, or the button's own background again for null.</summary>
        private void ShowBackground(Paint? paint)
        {
            if (paint == null)
            {
                if (this.normalBackground != null)
                {
                    this.Background = this.normalBackground;
                    // Clearing the saved background lets the next paint save whatever background
                    // is current then.
                    this.normalBackground = null;
                }
            }
            else
            {
                // `??=` keeps the first saved background, so hover then press still returns to the
                // button's own background and not the hover paint.
                this.normalBackground ??= this.Background;
                this.Background = paint;
            }
        }
    }
}
