using System;
using System.ComponentModel;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a class that is used to get/set properties of FormWidget view.
    /// </summary>
    internal class FormWidgetView : SfView
    {
        #region Field

        /// <summary>
        /// Zero means no zoom has been seen yet, so the first draw records the zoom without
        /// rescaling the font.
        /// </summary>
        double previousZoomFactor;
		readonly FormWidget widget;

		#endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FormWidgetView"/> class.
        /// </summary>
        /// <param name="widget">The widget.</param>
        internal FormWidgetView(FormWidget widget)
		{
            
            this.widget = widget;
            // Every field property change is routed to OnFieldPropertyChanged for the lifetime of
            // this view.
            this.Widget.Field.PropertyChanged += Field_PropertyChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets widget field.
        /// </summary>
        internal FormWidget Widget
		{
			get { return widget; }
		}

        #endregion

        #region Methods

        /// <summary>
        /// Handles the PropertyChanged event of the Field control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Field_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnFieldPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Called when the field property changed.
        /// </summary>
        internal virtual void OnFieldPropertyChanged(string propertyName)
        {
            this.InvalidateDrawable();
        }

        /// <summary>
        /// Called when the widget was tapped.
        /// </summary>
        /// <param name="tapPoint">The tap point.</param>
        internal virtual void OnTap(Point tapPoint)
        {
        }

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {            
            // Field bounds are reset to view-local coordinates on every draw, so after the first
            // draw they start at (0,0).
            this.Widget.Field.Bounds = new RectF(0, 0, (float)Width, (float)Height);
            this.Widget.Field.Bounds = new RectF(0, 0, (float)Width, (float)Height);
            // Parent must be an CalvaRo with a handler. Font rescaling happens only on the
            // PdfViewerView platform.
            if ((Parent as CalvaRo)!.Handler!.PlatformView is PdfViewerView)
            {
                if (previousZoomFactor != (Parent as CalvaRo)!.ZoomLevel)
                {
                    // The font is scaled by the ratio of the new zoom to the old. For example, a
                    // size of 10 going from zoom 1 to 2 becomes 20.
                    if (previousZoomFactor != 0)
                        this.Widget.Field.ChangeFontSize(this.Widget.Field.Font.Size * (Parent as CalvaRo)!.ZoomLevel / previousZoomFactor);
                    previousZoomFactor = (Parent as CalvaRo)!.ZoomLevel;
                }
            }
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        internal void Dispose()
        {         
            // This detaches the field handler and suppresses finalization.
            this.Widget.Field.PropertyChanged -= Field_PropertyChanged;
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
