namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Button widget that is used in combobox or listbox view.
    /// </summary>
    internal class ButtonItemView : FormWidgetView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonItemView"/> class.
        /// </summary>
        /// <param name="widget">The widget.</param>
        internal ButtonItemView(FormWidget widget) : base(widget)
        {
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        internal void Dispose()
        {          
            // This only forwards to FormWidgetView.Dispose, which detaches the field handler and
            // suppresses finalization.
            base.Dispose();
        }

        /// <summary>
        /// Raises on size allocated.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        protected override void OnSizeAllocated(double width, double height)
        {
            // No sizing of its own is added; layout is left entirely to the base view.
            base.OnSizeAllocated(width, height);
        }
    }
}
