/*
 * Subclass of the core InteractiveGraphicsView whose OnDraw and DrawSelectionBorder overrides have
 * empty bodies and skip the base calls, so this class paints neither content nor a selection
 * border.
 */
using Syncfusion.Maui.Core.Annotations;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class FreeTextView : Syncfusion.Maui.Core.Annotations.InteractiveGraphicsView
    {
        #region Constructor

        internal FreeTextView() : base()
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
