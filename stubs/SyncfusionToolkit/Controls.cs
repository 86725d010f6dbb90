// Stand-in for the toolkit's controls that the viewer uses: buttons (Syncfusion.Maui.Buttons), the
// slider (Syncfusion.Maui.Sliders), the tab view (Syncfusion.Maui.TabView), the carousel layout
// the toolbar icons move the keyboard focus in (Syncfusion.Maui.Core.Carousel), the outlined text
// input (Syncfusion.Maui.Core) and the colour and slider shapes (Core.Internals). Each holds its
// values as its callers set and read them.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace Syncfusion.Maui.Buttons
{
    public partial class SfButton : Button
    {
    }

    public partial class SfRadioButton : RadioButton
    {
    }
}

namespace Syncfusion.Maui.Core.Internals
{
    public enum ThumbShape
    {
        Circle,
        Square,
    }

    public enum TrackShape
    {
        Rounded,
        Square,
    }

    /// <summary>A colour as hue, saturation, lightness and alpha.</summary>
    public partial class HslColor
    {
        public float Hue { get; set; }

        public float Saturation { get; set; }

        public float Luminosity { get; set; }

        public float Alpha { get; set; }

        public static HslColor FromColor(Color color)
        {
            color.ToHsl(out float hue, out float saturation, out float luminosity);
            return new HslColor { Hue = hue, Saturation = saturation, Luminosity = luminosity, Alpha = color.Alpha };
        }

        public Color ToColor() => Color.FromHsla(Hue, Saturation, Luminosity, Alpha);
    }
}

namespace Syncfusion.Maui.Sliders
{
    using Syncfusion.Maui.Core.Internals;

    public partial class SliderTrackStyle
    {
        public Brush ActiveFill { get; set; }

        public Brush InActiveFill { get; set; }

        public TrackShape Shape { get; set; }
    }

    public partial class SliderThumbStyle
    {
        public Brush Color { get; set; }

        public ThumbShape Shape { get; set; }
    }

    public partial class SliderThumbOverlayStyle
    {
        public Brush ThumbOverlayColor { get; set; }

        public ThumbShape ThumbOverlayShape { get; set; }
    }

    /// <summary>A slider: its value stays between its minimum and maximum, in steps; ValueChangeEnd when a drag ends.</summary>
    public partial class SfSlider : Slider
    {
        public double StepSize { get; set; }

        public SliderTrackStyle TrackStyle { get; } = new SliderTrackStyle();

        public SliderThumbStyle ThumbStyle { get; } = new SliderThumbStyle();

        public SliderThumbOverlayStyle ThumbOverlayStyle { get; } = new SliderThumbOverlayStyle();

        public event EventHandler ValueChangeEnd;

        public SfSlider()
        {
            DragCompleted += (s, e) => ValueChangeEnd?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Syncfusion.Maui.TabView
{
    public enum TabIndicatorPlacement
    {
        Top,
        Bottom,
        Fill,
    }

    public partial class TabSelectionChangedEventArgs : EventArgs
    {
        public TabSelectionChangedEventArgs(int newIndex, int oldIndex)
        {
            NewIndex = newIndex;
            OldIndex = oldIndex;
        }

        public int NewIndex { get; }

        public int OldIndex { get; }
    }

    public partial class SfTabItem : BindableObject
    {
        public string Header { get; set; }

        public View Content { get; set; }
    }

    /// <summary>Tabs: the selected item's content is shown.</summary>
    public partial class SfTabView : ContentView
    {
        int selectedIndex = -1;

        public SfTabView()
        {
            Items.CollectionChanged += (s, e) => SelectedIndex = selectedIndex < 0 && Items.Count > 0 ? 0 : selectedIndex;
        }

        public ObservableCollection<SfTabItem> Items { get; } = new ObservableCollection<SfTabItem>();

        public Brush HeaderBackground { get; set; }

        public Brush IndicatorBackground { get; set; }

        public Brush IndicatorStroke { get; set; }

        public double IndicatorStrokeThickness { get; set; }

        public TabIndicatorPlacement IndicatorPlacement { get; set; }

        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                if (value == selectedIndex || value >= Items.Count)
                    return;
                int old = selectedIndex;
                selectedIndex = value;
                Content = value >= 0 ? Items[value].Content : null;
                SelectionChanged?.Invoke(this, new TabSelectionChangedEventArgs(value, old));
            }
        }

        public event EventHandler<TabSelectionChangedEventArgs> SelectionChanged;
    }
}

namespace Syncfusion.Maui.Core.Carousel
{
    public partial class CarouselNavigationHelper
    {
        public Color PrimaryColor { get; set; }
    }

    /// <summary>A row of views the keyboard moves the focus along.</summary>
    public partial class CarouselLayout : StackLayout
    {
        public CarouselLayout()
        {
            Orientation = StackOrientation.Horizontal;
        }

        public bool IsForwardNavigation { get; private set; }

        public CarouselNavigationHelper NavigationHelper { get; } = new CarouselNavigationHelper();

        /// <summary>Focuses the next child after the view of the type.</summary>
        public void NavigateToDescendants(View view, Type type)
        {
            IsForwardNavigation = true;
            Children.OfType<View>().SkipWhile(child => child != view).Skip(1).FirstOrDefault(child => type.IsInstanceOfType(child))?.Focus();
        }

        /// <summary>Focuses the child before the view of the type.</summary>
        public void NavigateToAscendants(View view, Type type)
        {
            IsForwardNavigation = false;
            Children.OfType<View>().TakeWhile(child => child != view).LastOrDefault(child => type.IsInstanceOfType(child))?.Focus();
        }
    }
}

namespace Syncfusion.Maui.Core
{
    public enum AutoSizeMode
    {
        None,
        HeightAndWidth,
    }

    public enum ContainerType
    {
        Filled,
        Outlined,
        None,
    }

    public partial class LabelStyle
    {
        public Color TextColor { get; set; }

        public double FontSize { get; set; }
    }

    /// <summary>An input with a hint and an error line round its content.</summary>
    public partial class SfTextInputLayout : ContentView
    {
        public static readonly BindableProperty ErrorColorProperty =
            BindableProperty.Create(nameof(ErrorColor), typeof(Color), typeof(SfTextInputLayout), Colors.Red);

        public Color ErrorColor
        {
            get => (Color)GetValue(ErrorColorProperty);
            set => SetValue(ErrorColorProperty, value);
        }

        public AutoSizeMode AutoSize { get; set; }

        public ContainerType ContainerType { get; set; }

        public LabelStyle HintLabelStyle { get; set; } = new LabelStyle();

        public LabelStyle ErrorLabelStyle { get; set; } = new LabelStyle();

        public Thickness InputViewPadding { get; set; }

        public double OutlineCornerRadius { get; set; }

        public bool ShowHint { get; set; } = true;

        public string Hint { get; set; }

        public bool HasError { get; set; }

        public string ErrorText { get; set; }

        public Color Stroke { get; set; }

        public double StrokeThickness { get; set; }
    }
}
