using Microsoft.Maui.Controls;
using Syncfusion.Maui.Sliders;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class SliderToolbarView
    {
        /// <summary>
        /// Builds the view of the toolbar: the slider with the label of its value after it. The
        /// values are loaded again whenever the view is shown or hidden.
        /// </summary>
        internal Grid CreateView()
        {
            this.slider = new SfSlider();
            var valueLabel = new Label() { VerticalOptions = LayoutOptions.Center };
            var view = new Grid()
            {
                ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
                WidthRequest = 240,
            };
            view.Add(this.slider, 0, 0);
            view.Add(valueLabel, 1, 0);
            view.PropertyChanged += this.Toolbar_PropertyChanged;
            this.FixedToolbarView = view;
            return view;
        }
    }
}
