/*
 * Maps a control state to Invalid when it matches the parameter state, else to Valid; converting
 * back returns the value unchanged.
 */
using System;
using System.Globalization;
using MenuMakerDesktop.Common;
using Microsoft.Maui.Controls;

namespace MenuMakerDesktop.Converters;

public class NegateStateConverter: IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null parameter counts as Valid, so Valid maps to Invalid and Invalid maps to Valid.
        return (MenuMakerControlState)(parameter ?? MenuMakerControlState.Valid) == (MenuMakerControlState)value
            ? MenuMakerControlState.Invalid
            : MenuMakerControlState.Valid;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }
}
