/*
 * Converts a boolean binding value to a color: true gives a fixed ARGB color, false the app's
 * PrimaryButton resource; converting back is unsupported and yields null.
 */
using System;
using System.Globalization;
using MenuMakerDesktop.Common;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace MenuMakerDesktop.Converters;

public class ColorStateConverter: IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return (bool)value ? Color.FromArgb("#B68E22") : (Color)Application.Current.Resources["PrimaryButton"];
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return null;
    }
}
