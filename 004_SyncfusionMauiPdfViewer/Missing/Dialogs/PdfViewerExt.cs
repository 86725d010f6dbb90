using System;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// View helpers of the viewer's dialogs: the colours a button takes while hovered, pressed or
    /// disabled (as visual states), the width its footer takes, and theme values given directly.
    /// </summary>
    internal static class PdfViewerExt
    {
        /// <summary>
        /// The width the button's footer takes, which a dialog's header copies.
        /// </summary>
        static readonly BindableProperty PlatformWidthConstraintProperty =
            BindableProperty.CreateAttached("PlatformWidthConstraint", typeof(double), typeof(PdfViewerExt), -1d);

        /// <summary>
        /// The button takes the colour as its background while the pointer is over it.
        /// </summary>
        internal static void AddHoverEffect(Button button, Color color)
        {
            SetStateValue(button, VisualStateManager.CommonStates.PointerOver, VisualElement.BackgroundColorProperty, color);
        }

        extension(Button button)
        {
            /// <summary>
            /// Sets the background of the button while it is pressed.
            /// </summary>
            internal Color PressedBackgroundColor
            {
                set => SetStateValue(button, "Pressed", VisualElement.BackgroundColorProperty, value);
            }

            /// <summary>
            /// Sets the background of the button while it is disabled.
            /// </summary>
            internal Color DisabledBackgroundColor
            {
                set => SetStateValue(button, VisualStateManager.CommonStates.Disabled, VisualElement.BackgroundColorProperty, value);
            }

            /// <summary>
            /// Gets or sets the width the button's footer takes; -1 until it is worked out.
            /// </summary>
            internal double PlatformWidthConstraint
            {
                get => (double)button.GetValue(PlatformWidthConstraintProperty);
                set => button.SetValue(PlatformWidthConstraintProperty, value);
            }
        }

        /// <summary>
        /// Gives the property a theme value held directly rather than under a resource key. A null
        /// value is no value: the property keeps what it has. Sizes given for whole-number or brush
        /// properties are converted.
        /// </summary>
        internal static void SetDynamicResource(this VisualElement element, BindableProperty property, object? value)
        {
            if (value == null)
            {
                return;
            }

            if (property.ReturnType == typeof(Brush) && value is Color color)
            {
                value = new SolidColorBrush(color);
            }
            else if (property.ReturnType == typeof(int) && value is double number)
            {
                value = (int)Math.Round(number);
            }

            element.SetValue(property, value);
        }

        /// <summary>
        /// Sets the value the property takes in the named state of the element's common states,
        /// adding the group, its Normal state and the state when they are missing.
        /// </summary>
        static void SetStateValue(VisualElement element, string stateName, BindableProperty property, object value)
        {
            var groups = VisualStateManager.GetVisualStateGroups(element);
            var common = groups.FirstOrDefault(group => group.Name == "CommonStates");
            if (common == null)
            {
                common = new VisualStateGroup { Name = "CommonStates" };
                groups.Add(common);
            }

            if (!common.States.Any(state => state.Name == VisualStateManager.CommonStates.Normal))
            {
                // Without a Normal state the element could not leave the other states.
                common.States.Add(new VisualState { Name = VisualStateManager.CommonStates.Normal });
            }

            var visualState = common.States.FirstOrDefault(state => state.Name == stateName);
            if (visualState == null)
            {
                visualState = new VisualState { Name = stateName };
                common.States.Add(visualState);
            }

            var setter = visualState.Setters.FirstOrDefault(item => item.Property == property);
            if (setter != null)
            {
                visualState.Setters.Remove(setter);
            }

            visualState.Setters.Add(new Setter { Property = property, Value = value });
        }
    }
}
