using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The stamps the stamp menus offer, standard and custom, and the one chosen of each.
    /// </summary>
    internal class StampSettings
    {
        internal ObservableCollection<StampStandardItem> StampStandardItemsSource { get; } = new ObservableCollection<StampStandardItem>();

        internal StampStandardItem? SelectedStampStandardItem { get; set; }

        internal ObservableCollection<StampCustomItem> StampCustomItemsSource { get; } = new ObservableCollection<StampCustomItem>();

        internal StampCustomItem? SelectedStampCustomItem { get; set; }
    }

    /// <summary>
    /// A stamp of a stamp menu: its kind and its thumbnail, and the settings it belongs to.
    /// </summary>
    internal abstract class StampItem
    {
        protected StampItem(StampSettings settings)
        {
            this.Settings = settings;
        }

        internal StampSettings Settings { get; }

        internal CustomStampType Type { get; set; }

        internal ImageSource? ThumbnailImage { get; set; }
    }

    /// <summary>A stamp of the standard stamp menu.</summary>
    internal class StampStandardItem : StampItem
    {
        internal StampStandardItem(StampSettings settings) : base(settings)
        {
        }
    }

    /// <summary>A stamp of the custom stamp menu.</summary>
    internal class StampCustomItem : StampItem
    {
        internal StampCustomItem(StampSettings settings) : base(settings)
        {
        }
    }

    /// <summary>
    /// Who made a stamp of the menus.
    /// </summary>
    internal enum CustomStampType
    {
        /// <summary>A stamp of the viewer's own.</summary>
        Standard,

        /// <summary>A stamp the user made; a long press removes it.</summary>
        Custom,
    }

    /// <summary>
    /// A stamp of the custom stamp list: its text, thumbnail and kind.
    /// </summary>
    internal class CustomStampDataModel
    {
        internal CustomStampType CustomStampType { get; set; }

        internal string Text { get; set; } = string.Empty;

        internal ImageSource? ThumbnailImage { get; set; }

        public override string ToString() => this.Text;
    }

    internal partial class CustomStampEventArgs
    {
        /// <summary>The menu the new stamp goes to: <see cref="StampType.Standard"/> or another for the custom one.</summary>
        internal StampType StampType { get; set; }

        /// <summary>Who made the new stamp.</summary>
        internal CustomStampType CustomStampType { get; set; }
    }
}
