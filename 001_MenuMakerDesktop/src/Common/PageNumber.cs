/*
 * An entry for a page selector holding a label, a page index and a selection flag, all write-only
 * from outside.
 */
using System.ComponentModel;

namespace MenuMakerDesktop.Common
{
    public class PageNumber : INotifyPropertyChanged
    {
        public string Title { set; private get; }
        public bool IsSelected { set; private get; }
        public int Page { set; private get; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
