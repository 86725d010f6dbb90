using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Helpers the search views call on their elements.
    /// </summary>
    internal static class SearchElementExtensions
    {
        extension(VisualElement element)
        {
            /// <summary>The name screen readers give the element (its semantic description).</summary>
            internal string AccessibilityName
            {
                get => SemanticProperties.GetDescription(element);
                set => SemanticProperties.SetDescription(element, value);
            }
        }

        /// <summary>Runs the action on the element, when there is one.</summary>
        internal static void DoIfElementIsNotNull<T>(this T? element, Action<T> action)
            where T : class
        {
            if (element != null)
            {
                action(element);
            }
        }

        /// <summary>
        /// Lets go of the view's platform views: its handler, and a layout's children's handlers,
        /// are disconnected.
        /// </summary>
        internal static void Dispose(this View view)
        {
            if (view is Layout layout)
            {
                foreach (var child in layout.Children)
                {
                    (child as View)?.Dispose();
                }
            }

            view.Handler?.DisconnectHandler();
        }
    }
}
