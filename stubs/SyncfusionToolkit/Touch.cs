// Stand-in for the toolkit's touch listening (Syncfusion.Maui.Core.Internals): a view keeps the
// listeners its touches go to; whoever has the pointer raises the touches on the view.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Core.Internals
{
    public static partial class TouchListenerExtensions
    {
        static readonly ConditionalWeakTable<View, List<ITouchListener>> listeners = new ConditionalWeakTable<View, List<ITouchListener>>();

        public static void AddTouchListener(this View view, ITouchListener listener) => listeners.GetOrCreateValue(view).Add(listener);

        public static void RemoveTouchListener(this View view, ITouchListener listener)
        {
            if (listeners.TryGetValue(view, out var list))
                list.Remove(listener);
        }

        /// <summary>A touch on the view reaches each of its listeners.</summary>
        public static void RaiseTouch(this View view, PointerEventArgs e)
        {
            if (listeners.TryGetValue(view, out var list))
                foreach (var listener in list.ToArray())
                    listener.OnTouch(e);
        }
    }
}
