/*
 * Each instance subscribes to the static SecondaryAnnotationSelector.BackgroundColorChange event
 * when constructed, so that event's invocation list keeps a reference to it. FillColor and Color
 * have empty setters, so assigning them stores nothing and raises no PropertyChanged.
 */
using System.ComponentModel;
using Syncfusion.Maui.PdfViewer;
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// View model that supplies the colors of the secondary annotation toolbar.
    /// </summary>
    internal partial class SecondaryAnnotationToolbarViewModel : INotifyPropertyChanged
    {        
        #region Constructor
        public SecondaryAnnotationToolbarViewModel()
        {
            SecondaryAnnotationSelector.BackgroundColorChange += SecondaryAnnotationSelector_BackgroundColorChange;
        }
        #endregion

        #region Property
        public event PropertyChangedEventHandler? PropertyChanged;

        public Color FillColor
        {
            set
            {
            }
        }
        public Color Color
        {
            set
            {
            }
        }
        #endregion
    }
}
