/*
 * Describes one context menu entry by a name string and an icon string. Both properties expose
 * only setters and raise no change notification.
 */
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.PdfViewer
{
    internal class ContextMenuItem
    {
        /// <summary>
        /// These are plain strings with no notification, unlike the bookmark pane contexts.
        /// </summary>
        private string name;
        private string icon;

        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContextMenuItem(string name, string icon)
        {
        }
        #endregion

        #region Properties
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
             
            }
        }

        public string Icon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
               
            }
        }
        #endregion
    }
}
