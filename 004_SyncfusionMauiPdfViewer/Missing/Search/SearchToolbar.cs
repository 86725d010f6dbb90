using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class SearchToolbar
    {
        /// <summary>The search bar's strip of items.</summary>
        internal SfToolbar Toolbar => this.ScrollableToolbar;

        /// <summary>How long a message stays over the viewer.</summary>
        private static readonly TimeSpan MessageDuration = TimeSpan.FromSeconds(2);

        /// <summary>Shows the message as a toast at the bottom of the viewer; an empty message shows nothing.</summary>
        private void DisplayMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            var toast = new Label
            {
                Text = message,
                TextColor = Colors.White,
                BackgroundColor = Color.FromArgb("#CC333333"),
                Padding = new Thickness(16, 8),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 0, 40),
                AutomationId = "SearchToastMessage",
            };
            this.pdfViewer.Children.Add(toast);
            this.pdfViewer.Dispatcher.DispatchDelayed(MessageDuration, () => this.pdfViewer.Children.Remove(toast));
        }
    }
}
