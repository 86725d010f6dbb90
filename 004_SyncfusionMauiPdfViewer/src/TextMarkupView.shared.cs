/*
 * InteractiveGraphicsView subclass, base of the iOS text markup annotation view, whose OnDraw and
 * DrawSelectionBorder overrides are empty and skip the base calls, so it draws nothing itself.
 */
using Syncfusion.Maui.Core.Annotations;

namespace Syncfusion.Maui.PdfViewer
{
    internal class TextMarkupView : Syncfusion.Maui.Core.Annotations.InteractiveGraphicsView
    {
        #region Constructor

        public TextMarkupView() : base()
        {
        }
        #endregion
        #region Methods

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {  
        }

        /// <inheritdoc/>
        protected override void DrawSelectionBorder(ICanvas canvas)
        {
        }
        #endregion
    }
}
