/*
 * Packs the first two bound values into one Tuple object so they travel as a single value;
 * converting back yields null.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace MenuMakerDesktop.Converters;

public class TupleConverter: IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // At least two values are required; any beyond the second are ignored.
        var tuple = new Tuple<object, object>(values[0], values[1]);
        return tuple;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        return null;
    }
}
