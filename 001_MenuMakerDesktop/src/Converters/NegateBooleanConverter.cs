/*
 * Inverts a boolean in both directions, so a two-way binding round-trips; the value must be a
 * boxed bool, as both casts require.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace MenuMakerDesktop.Converters;

public class NegateBooleanConverter: IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !(bool)value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !(bool)value;
    }
}
