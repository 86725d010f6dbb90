namespace Syncfusion.Maui.PdfViewer
{
    internal partial class CustomizedEntry : Entry
    {
        internal CustomizedEntry()
        {
            HorizontalTextAlignment = TextAlignment.Start;
        }

        protected override void OnHandlerChanged()
        {
            base.OnHandlerChanged();
#if IOS || MACCATALYST
#pragma warning disable CA1416 // block for scrollbar  preview on isHover
            if (Handler is not null && Handler.PlatformView is UIKit.UITextView editText)
            {
                var value = editText.ValueForKey(new Foundation.NSString("verticalScrollIndicator"));
                if (value is UIKit.UIImageView verticalScrollIndicator)
                {
                    verticalScrollIndicator.Alpha = 1.0f;
                }
            }
#pragma warning restore CA1416
#endif
        }
    }
}
