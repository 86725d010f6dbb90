using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the <see cref="ActivityIndicator"/> for PdfViewer widget.
    /// </summary>
    internal class BusyIndicator : ActivityIndicator, IThemeElement
    {
        #region Fields

        /// <summary>
        /// Value for <see cref="LoadingIndicatorColor" /> bindable property.
        /// </summary>
        private static readonly BindableProperty LoadingIndicatorColorProperty = BindableProperty.Create(nameof(LoadingIndicatorColor), typeof(Color), typeof(BusyIndicator), Color.FromArgb("#801750E2"), BindingMode.OneWay, propertyChanged: (b, o, n) => ((BusyIndicator)b).ApplyDynamicStyles());

        #endregion
             
        #region Internal Properties
        /// <summary>
        /// Sets the color of the <see cref="ActivityIndicator"/>.
        /// </summary>
        internal Color LoadingIndicatorColor
        {
            // Write-only. The stored colour is read back only in ApplyDynamicStyles, through
            // GetValue.
            set
            {
                // ApplyDynamicStyles runs only when the value actually changes. Assigning the
                // registered default first leaves the spinner's Color as it was.
                SetValue(LoadingIndicatorColorProperty, value);
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BusyIndicator" /> class.
        /// </summary>
        internal BusyIndicator()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Show busy indicator.
        /// </summary>
        /// <param name="value">The boolean value indicating whether the busy indicator can show/hide.</param>
        internal void CanShowBusy(bool value)
        {
            // On the main thread this runs at once. From another thread it is queued, so the call
            // can return before the spinner changes.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Each queued action captures its own argument, so calls apply in order with their
                // own values.
                if (value)
                {
                    // Running and visibility are switched together so a shown spinner animates and
                    // a hidden one stops.
                    this.IsRunning = true;
                    this.IsVisible = true;
                }
                else
                {
                    this.IsRunning = false;
                    this.IsVisible = false;
                }
            });
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Apply dynamic styles for busy indicator to reflect theme changes.
        /// </summary>
        private void ApplyDynamicStyles()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // The value is read inside the lambda, so a queued update applies the latest
                // stored colour, not the one present when it was scheduled.
                this.Color = (Color)GetValue(LoadingIndicatorColorProperty);
            });
        }

        /// <summary>
        /// Apply control theme properties for busy indicator.
        /// </summary>
        /// <param name="oldTheme">Old control theme.</param>
        /// <param name="newTheme">New control theme.</param>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            // Only the two Material light themes get this colour. Every other theme name,
            // including an unknown one, takes the else branch.
            if (newTheme == ThemeManager.MaterialLight || newTheme == ThemeManager.Material3Light)
            {
                // Same literal as the registered default, so on a fresh instance this assignment
                // changes nothing and fires no callback.
                this.LoadingIndicatorColor = Color.FromArgb("#801750E2");
            }
            else
            {
                this.LoadingIndicatorColor = Color.FromArgb("#D391C6F2");
            }
        }

        /// <summary>
        /// Apply theme properties for busy indicator.
        /// </summary>
        /// <param name="oldTheme">Old common theme.</param>
        /// <param name="newTheme">New common theme.</param>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            // Mirrors OnControlThemeChanged, so a control theme and a common theme with the same
            // name give the same colour.
            if (newTheme == ThemeManager.MaterialLight || newTheme == ThemeManager.Material3Light)
            {
                this.LoadingIndicatorColor = Color.FromArgb("#801750E2");
            }
            else
            {
                this.LoadingIndicatorColor = Color.FromArgb("#D391C6F2");
            }
        }

        #endregion
    }
}
