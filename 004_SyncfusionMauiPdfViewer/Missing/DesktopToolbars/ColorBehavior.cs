using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Holds the colour of a toolbar icon; a label or button takes it as its text colour.
    /// </summary>
    internal class ColorBehavior : Behavior<View>
    {
        /// <summary>
        /// Every change of the colour is applied to the attached view at once.
        /// </summary>
        internal static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(ColorBehavior), null, propertyChanged: (bindable, oldValue, newValue) => ((ColorBehavior)bindable).ApplyColor());

        private View? view;

        internal Color Color
        {
            get => (Color)this.GetValue(ColorProperty);
            set => this.SetValue(ColorProperty, value);
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            this.view = bindable;
            // A colour set before attaching is applied here.
            this.ApplyColor();
        }

        protected override void OnDetachingFrom(View bindable)
        {
            // Once detached, later colour changes no longer touch the view.
            this.view = null;
            base.OnDetachingFrom(bindable);
        }

        /// <summary>
        /// A view that is neither a label nor a button keeps its own colour.
        /// </summary>
        private void ApplyColor()
        {
            if (this.view is Label label)
            {
                label.TextColor = this.Color;
            }
            else if (this.view is Button button)
            {
                button.TextColor = this.Color;
            }
        }
    }
}
