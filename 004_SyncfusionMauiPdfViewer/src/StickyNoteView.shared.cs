/*
 * InteractiveGraphicsView subclass whose drawing overrides are empty and skip the base calls; the
 * iOS sticky note annotation view derives from it.
 */
using Syncfusion.Maui.Core.Annotations;

namespace Syncfusion.Maui.PdfViewer
{
    internal class StickyNoteView : Syncfusion.Maui.Core.Annotations.InteractiveGraphicsView
    {
        #region Constructor

        internal StickyNoteView() : base()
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

        #region Properties

        /// <summary>
        /// Setter-only with an empty body; assigned values are not kept.
        /// </summary>
        internal bool IsFocused { set { } } 

        #endregion
    }
}
