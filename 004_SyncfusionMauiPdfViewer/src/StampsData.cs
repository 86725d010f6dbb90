/*
 * Holds the stamp lists: a List of standard stamps and an ObservableCollection of custom stamps,
 * which notifies bound views when items are added or removed. Both start as null, with null! only
 * silencing nullable warnings. The constructor assigns neither, so both must be set before they
 * are read.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.PdfViewer
{
    internal class StampsData
    {
        #region field

        private List<StandardStamps> _standardStampItems = null!;
        private ObservableCollection<StandardStamps> _customStampItems = null!;
        #endregion

        #region Constructor
        internal StampsData()
        {
        }
        #endregion

        #region Properties

        public List<StandardStamps> StandardStampItems 
        { 
            get => _standardStampItems;
            set 
            {
                _standardStampItems = value;
            }
        }
        public ObservableCollection<StandardStamps> CustomStampItems
        {
            get => _customStampItems;
            set
            {
                _customStampItems = value;
            }
        }
        #endregion Properties

    }
}
