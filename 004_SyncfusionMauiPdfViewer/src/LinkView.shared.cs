using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a clas that is used to add required properties for the link view.
    /// </summary>
    internal class LinkView : InteractiveElement
    {

        #region private variables

        /// <summary>
        /// Specifies the Uri of the webpage that is to be navigated.
        /// </summary>
        string? linkUri;

        /// <summary>
        /// Specifies the destination page the link is to be navigated.
        /// </summary>
        int pageNumber = -1;
        #endregion

        #region internal variables
        /// <summary>
        /// Specifies the Uri of the webpage that is to be navigated.
        /// </summary>
        internal string Uri
        {
            get { return linkUri; }
            set { linkUri = value; }
        }

        /// <summary>
        /// Specifies the destination position in the page.
        /// </summary>
        internal Point? Destination { get; set; }

        /// <summary>
        /// Specifies the destination page the link is to be navigated.
        /// </summary>
        internal int DestinationPageNumber
        {
            // The page number starts at -1, which marks a link without a page target until one is
            // set.
            get { return pageNumber; }
            set
            {
                pageNumber = value;
            }
        }
        #endregion
    }
}
