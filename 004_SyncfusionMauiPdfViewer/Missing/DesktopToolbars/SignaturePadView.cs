using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The pad a signature is drawn on: each stroke of the pointer becomes a path.
    /// </summary>
    internal class SignaturePadView : GraphicsView, IDrawable
    {
        /// <summary>
        /// Each path is one stroke: it starts at a press and is extended by each drag.
        /// </summary>
        private List<PathF> signaturePaths = new List<PathF>();

        internal SignaturePadView()
        {
            this.Drawable = this;
            this.StartInteraction += (sender, e) =>
            {
                var path = new PathF();
                // Only the first touch point is used, so a second finger does not start a stroke
                // of its own.
                path.MoveTo(e.Touches[0]);
                this.signaturePaths.Add(path);
                this.Invalidate();
            };
            this.DragInteraction += (sender, e) =>
            {
                // A drag with no stroke begun, such as one after Clear, is ignored.
                if (this.signaturePaths.Count > 0)
                {
                    this.signaturePaths[^1].LineTo(e.Touches[0]);
                    this.Invalidate();
                }
            };
        }

        /// <summary>The strokes drawn.</summary>
        internal List<PathF> SignaturePaths
        {
            get => this.signaturePaths;
            set
            {
                // The given list itself is kept. Changes made to it later show only at the next
                // redraw.
                this.signaturePaths = value;
                this.Invalidate();
            }
        }

        /// <summary>Wipes the pad.</summary>
        internal void Clear()
        {
            this.signaturePaths.Clear();
            this.Invalidate();
        }

        /// <summary>
        /// Every stroke is drawn black and two units wide, whatever the dirty rectangle.
        /// </summary>
        void IDrawable.Draw(ICanvas canvas, RectF dirtyRect)
        {
            canvas.StrokeColor = Colors.Black;
            canvas.StrokeSize = 2;
            foreach (var path in this.signaturePaths)
            {
                canvas.DrawPath(path);
            }
        }
    }

    /// <summary>
    /// The buttons of the signature dialog.
    /// </summary>
    internal class SignatureButtons : HorizontalStackLayout
    {
        internal SignatureButtons()
        {
            this.Add(this.SaveButton);
        }

        internal Button SaveButton { get; } = new Button() { Text = PdfViewerResourceManager.GetString("SaveText") };

        internal void EnableSaveButton(bool isEnabled)
        {
            this.SaveButton.IsEnabled = isEnabled;
        }
    }
}
