using System;
using System.Globalization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class FlowDirectionToRotationConverter
    {
        /// <summary>Right to left turns the view half round.</summary>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value is FlowDirection.RightToLeft ? 180d : 0d;

        /// <summary>
        /// Only exactly 180 maps back to right to left. Any other angle, or a value that is not a
        /// double, gives left to right.
        /// </summary>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value is double rotation && rotation == 180d ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
    }

    internal partial class InverseBooleanConverter
    {
        /// <summary>
        /// A value that is not a bool, null included, passes through unchanged.
        /// </summary>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value is bool flag ? !flag : value;

        /// <summary>
        /// Negation is its own inverse, so converting back is the same conversion.
        /// </summary>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
            => this.Convert(value, targetType, parameter, culture);
    }

    internal partial class OutlineElementExpandIconConverter
    {
        /// <summary>An expanded element points down; a collapsed one points to where its text runs.</summary>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value is true ? "\u25BC" : this.isRTL ? "\u25C0" : "\u25B6";

        /// <summary>
        /// Only the expanded glyph maps back to true. Either collapsed glyph, or a value that is
        /// not a string, gives false.
        /// </summary>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value as string == "\u25BC";
    }

    internal partial class OutlineElementMarginConverter
    {
        /// <summary>Elements keep the room of the expand icon only when some element has children.</summary>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value is true ? new Thickness(0) : new Thickness(-24, 0, 0, 0);

        /// <summary>
        /// Only a zero left margin maps back to true, mirroring the two margins Convert returns.
        /// </summary>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value is Thickness margin && margin.Left == 0;
    }

    internal partial class OutlineElementPaddingConverter
    {
        /// <summary>Indents an element by its level, from the side its text starts on.</summary>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // A value that is not an int indents by nothing. Level 3 indents by 72.
            double indent = (value is int level ? level : 0) * 24;
            // The parameter picks the side. Right to left puts the indent on the right, anything
            // else puts it on the left.
            return parameter is FlowDirection.RightToLeft ? new Thickness(0, 0, indent, 0) : new Thickness(indent, 0, 0, 0);
        }

        /// <summary>
        /// Taking the larger side lets either direction map back. A padding of 72 gives level 3,
        /// and 60 truncates to 2.
        /// </summary>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value is Thickness padding ? (int)(Math.Max(padding.Left, padding.Right) / 24) : 0;
    }

    internal partial class ZoomFactorPercentageConverter
    {
        /// <summary>A zoom factor of 1.5 reads "150%".</summary>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value is double zoomFactor ? Math.Round(zoomFactor * 100).ToString(CultureInfo.InvariantCulture) + "%" : value;

        /// <summary>
        /// "150%" or "150" gives 1.5. Text that does not parse, or a value that is not a string, is
        /// returned unchanged.
        /// </summary>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value is string text && double.TryParse(text.TrimEnd('%'), NumberStyles.Float, CultureInfo.InvariantCulture, out var percentage) ? percentage / 100 : value;
    }
}
