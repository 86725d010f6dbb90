/*
 * Wraps a LinkView for link-tap notifications; handlers can read it or replace it through the
 * settable property.
 */
using System;

namespace Syncfusion.Maui.PdfViewer
{
    internal class LinkTappedEventArgs : EventArgs
    {
        private LinkView linkView;

        internal LinkView LinkView
        {
            get { return this.linkView; }
            set { this.linkView = value; }
        }
        internal LinkTappedEventArgs(LinkView linkView)
        {
            this.linkView = linkView;
        }
    }
}
