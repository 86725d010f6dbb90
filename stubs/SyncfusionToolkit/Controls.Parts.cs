// Stands in for the toolkit's members the viewer's toolbars and drop-down lists call: the view an
// SfToolbarItem shows, the end of a forward keyboard walk in CarouselLayout, the slider's tick
// interval and value step, and the localized text of a resource key.
using System;
using System.Globalization;
using System.Resources;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Core.Internals
{
    public partial class SfToolbarItem
    {
        /// <summary>The view of the caller's own the item shows, or null for an icon-and-text item.</summary>
        public View Item => ToolbarItemView;
    }
}

namespace Syncfusion.Maui.Core.Carousel
{
    public partial class CarouselLayout
    {
        /// <summary>Ends a forward walk, once a view has taken the focus it led to.</summary>
        public void EndForwardNavigation() => IsForwardNavigation = false;
    }
}

namespace Syncfusion.Maui.Sliders
{
    public partial class SfSlider
    {
        double stepFrequency;

        /// <summary>The distance between the ticks of the track.</summary>
        public double Interval { get; set; }

        /// <summary>The step the value stops at: a value between steps moves to the nearest one.</summary>
        public double StepFrequency
        {
            get => stepFrequency;
            set
            {
                if (stepFrequency <= 0 && value > 0)
                    ValueChanged += (s, e) => Value = Minimum + Math.Round((e.NewValue - Minimum) / stepFrequency) * stepFrequency;
                stepFrequency = value;
            }
        }
    }
}

namespace Syncfusion.Maui.Core.Localization
{
    public partial class LocalizationResourceAccessor
    {
        /// <summary>The resources the texts come from; none unless the app gives them.</summary>
        public ResourceManager ResourceManager { get; set; }

        /// <summary>The text of the key in the current UI culture, or the key itself when no resource has it.</summary>
        public string GetLocalizedContent(string key) => ResourceManager?.GetString(key, CultureInfo.CurrentUICulture) ?? key;
    }
}
