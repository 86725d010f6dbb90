/*
 * Declares value choices for annotation border styles, check box marks and the placement of
 * content within bounds; this file contains no logic.
 */
using Microsoft.Maui.Handlers;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    public enum BorderStyle
    {
        Solid,
        Cloudy,
        Dash
    }

    internal enum CheckBoxStyle
    {
        Check,
        Circle,
        Cross,
        Diamond,
        Square,
        Star
    }

    internal enum DisplayPosition
    {
        Start,
        Center,
        End,
        Auto,
        XCenter,
        YCenter,
        Fill,
        Uniform,
        None
    }
}
