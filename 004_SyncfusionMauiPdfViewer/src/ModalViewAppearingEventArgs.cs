namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Contains the event data for the <see cref="CalvaRo.ModalViewAppearing"/> event.
    /// </summary>
    public class ModalViewAppearingEventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="CalvaRo.ModalViewAppearing"/> event can be continued.
        /// </summary>
        /// <returns>
        /// <c>true</c> to abort the execution of <see cref="CalvaRo.ModalViewAppearing"/> time; otherwise, <c>false</c>.
        /// </returns>
        public bool Cancel { set; internal get; } = false;

        /// <summary>
        /// Only the viewer creates these arguments. Handlers can set Cancel but cannot read it
        /// back, and it starts as false.
        /// </summary>
        internal ModalViewAppearingEventArgs()
        {
        }
    }
}
