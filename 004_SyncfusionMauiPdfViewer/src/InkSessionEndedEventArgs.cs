/*
 * Carries the details handed on when an ink session ends: a list of ink annotations not yet
 * confirmed and a page number to skip. Both values are only written, through the constructor and
 * setters.
 */
namespace Syncfusion.Maui.PdfViewer
{
    using Syncfusion.Pdf.Annotations;
    using System;
    using System.Collections.Generic;

    internal class InkSessionEndedEventArgs:EventArgs
    {
        int pageNumberToSkip;
        List<InkAnnotation> unconfirmedInks;

        public InkSessionEndedEventArgs(List<InkAnnotation> unconfirmedInks, int pageNumberToSkip)
        {
            UnconfirmedInks = unconfirmedInks;
            PageNumberToSkip = pageNumberToSkip;
        }

        internal int  PageNumberToSkip { set => pageNumberToSkip =value; }

        internal List<InkAnnotation> UnconfirmedInks { set { unconfirmedInks = value; } }
    }
}
