/*
 * Turns any bound value into its ToString text, showing null as an empty string; converting back
 * returns the value as it came.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace MenuMakerDesktop.Converters;

public class StringConverter: IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value == null ? string.Empty : value.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
