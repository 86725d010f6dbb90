using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// A colour or size of a view with the values it has while hovered, pressed or disabled. It is
    /// made from the value, so it holds the states apart from the view the value came from.
    /// </summary>
    internal sealed class StateExtension
    {
        StateExtension(object value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Gets the colour or size in the normal state.
        /// </summary>
        internal object Value { get; }

        internal Color? HoverColor { get; set; }

        internal Color? PressedColor { get; set; }

        internal Color? DisabledColor { get; set; }

        internal double HoverValue { get; set; }

        internal double PressedValue { get; set; }

        internal double DisabledValue { get; set; }

        public static explicit operator StateExtension(Color color) => new StateExtension(color);

        public static explicit operator StateExtension(double value) => new StateExtension(value);
    }
}
