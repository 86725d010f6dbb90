/*
 * Maps true to BindableProperty.UnsetValue, which lets the target property fall back to its
 * default, and false to the double 0.2; converting back yields null.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace MenuMakerDesktop.Converters;

public class StateConverter: IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return (bool)value ? BindableProperty.UnsetValue : (object)0.2;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return null;
    }
}
