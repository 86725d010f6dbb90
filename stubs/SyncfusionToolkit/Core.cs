// Stand-in for Syncfusion.Maui.Core's base views: SfView (a MAUI layout drawn through OnDraw),
// SfContentView (one content view), SfIconView (an icon glyph), and Core.Localization's resource
// accessor. Only what the project calls.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace Syncfusion.Maui.Core
{
    /// <summary>A layout whose children fill it and whose own drawing is its OnDraw.</summary>
    public partial class SfView : Layout, IDrawable
    {
        protected virtual void OnDraw(ICanvas canvas, RectF dirtyRect) { }

        /// <summary>Asks for the view to be drawn again; headless, nothing is on screen.</summary>
        public void InvalidateDrawable() => Handler?.Invoke(nameof(InvalidateDrawable));

        void IDrawable.Draw(ICanvas canvas, RectF dirtyRect) => OnDraw(canvas, dirtyRect);

        protected override ILayoutManager CreateLayoutManager() => new Internals.FillLayoutManager(this);
    }

    public partial class SfContentView : SfView
    {
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(SfContentView), null, propertyChanged: OnContentChanged);

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        static void OnContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (SfContentView)bindable;
            if (oldValue is View oldContent)
                view.Children.Remove(oldContent);
            if (newValue is View newContent)
                view.Children.Add(newContent);
        }
    }

    /// <summary>An icon from the toolkit's icon font, shown as a label of its name.</summary>
    public partial class SfIconView : Label
    {
        public string IconName
        {
            get => Text;
            set => Text = value;
        }
    }
}

namespace Syncfusion.Maui.Core.Localization
{
    public partial class LocalizationResourceAccessor
    {
    }
}
