// Stand-in for the toolkit's gesture and key events (Syncfusion.Maui.Core.Internals): taps, long
// presses, pans, the pointer's kind, keys and the listeners that take them; and MAUI's touch point.
// Whoever raises a gesture (the host has no pointer) calls the listener with these arguments.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui
{
    /// <summary>One touch of a pointer: where it is.</summary>
    public readonly struct TouchPoint
    {
        public TouchPoint(Point position) { Position = position; }

        public Point Position { get; }
    }
}

namespace Syncfusion.Maui.Core.Internals
{
    public enum PointerKind
    {
        Mouse,
        Touch,
        Pen,
    }

    public enum PointerDeviceType
    {
        Mouse,
        Touch,
        Stylus,
    }

    public enum KeyboardKeys
    {
        None,
        Escape,
        Enter,
        Tab,
    }

    /// <summary>Which way the keyboard moves the focus.</summary>
    public enum NavigationReason
    {
        None,
        Next,
        Prior,
    }

    public interface ITapGestureListener
    {
        void OnTap(TapEventArgs e);
    }

    public interface IDoubleTapGestureListener
    {
        void OnDoubleTap(TapEventArgs e);
    }

    public interface ILongPressGestureListener
    {
        void OnLongPress(LongPressEventArgs e);
    }

    /// <summary>A tap: the touches it was made of, and how many taps in a row.</summary>
    public partial class TapEventArgs : EventArgs
    {
        public TapEventArgs(List<Microsoft.Maui.TouchPoint> touches, int tapCount = 1)
        {
            Touches = touches;
            TapCount = tapCount;
        }

        public List<Microsoft.Maui.TouchPoint> Touches { get; }

        public int TapCount { get; }

        public double X => Touches.FirstOrDefault().Position.X;

        public double Y => Touches.FirstOrDefault().Position.Y;

        /// <summary>Where the tap is, in the element's coordinates (the touches are given in them).</summary>
        public PointF GetTouchPoint(Element element) => Touches.FirstOrDefault().Position;
    }

    public partial class LongPressEventArgs : EventArgs
    {
        public LongPressEventArgs(Point position) { Position = position; }

        public Point Position { get; }

        public PointF GetTouchPoint(Element element) => Position;
    }

    public partial class PanEventArgs : EventArgs
    {
        public PanEventArgs(GestureStatus statusType, Point localPosition)
        {
            StatusType = statusType;
            LocalPosition = localPosition;
        }

        public GestureStatus StatusType { get; }

        public Point LocalPosition { get; }
    }
}
