/*
 * Groups four image names into one row, each paired with a loading flag. All properties can only
 * be set from outside, and the class exposes PropertyChanged for binding.
 */
using System.ComponentModel;

namespace MenuMakerDesktop.Common
{
    public class FourImageRow : INotifyPropertyChanged
    {
        public string Image1 { set; private get; }
        public string Image2 { set; private get; }
        public string Image3 { set; private get; }
        public string Image4 { set; private get; }
        public bool Image1Loading { set; private get; }
        public bool Image2Loading { set; private get; }
        public bool Image3Loading { set; private get; }
        public bool Image4Loading { set; private get; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
