/*
 * Carries a request to turn panning on or off, together with the kind of pointer device that
 * caused it. Both values can be read and replaced through internal properties.
 */
using Syncfusion.Maui.Core.Internals;
using System;

namespace Syncfusion.Maui.PdfViewer
{
    internal class PanModeChangeRequestedEventArgs : EventArgs
    {
        bool enablePan;
        PointerDeviceType pointerType;

        public PanModeChangeRequestedEventArgs(bool enablePan, PointerDeviceType pointerType)
        {
            EnablePan = enablePan;
            PointerType = pointerType;
        }

        internal bool EnablePan { get => enablePan; set => enablePan=value; }

        internal PointerDeviceType PointerType { get => pointerType; set => pointerType = value; }
    }
}
