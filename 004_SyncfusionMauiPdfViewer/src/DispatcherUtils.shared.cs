/*
 * Queues the given action on the view's dispatcher instead of running it directly.
 */
using Microsoft.Maui.Controls;
using System;

namespace Syncfusion.Maui.PdfViewer
{
    internal class DispatcherUtils
    {
        internal static void Dispatch(View view, Action action)
        {
            view.Dispatcher.Dispatch(action);
        }
    }
}
