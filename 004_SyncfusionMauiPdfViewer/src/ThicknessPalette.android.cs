using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Sliders;
using System;
using System.ComponentModel;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Thickness slider panel. It implements IThemeElement, so it is restyled on both control and
    /// common theme changes.
    /// </summary>
    internal class ThicknessPalette : ContentView, IThemeElement
    {
        /// <summary>
        /// Gets or sets the thicknessGrid
        /// </summary>
        private Grid thicknessGrid { get; set; }

        /// <summary>
        /// Gets or sets the thicknessSlider
        /// </summary>
        private SfSlider thicknessSlider { get; set; }
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ThicknessPalette"/> class.
        /// </summary>
        /// <param name="pdfviewer">The PDF viewer control.</param>
        internal ThicknessPalette(CalvaRo pdfviewer)
        {
            // Only the styling runs in this constructor; InitializeComponent is not called and the
            // pdfviewer argument is not stored.
            ApplyDynamicStyles();
        }
        #endregion

        /// <summary>
        /// Applies dynamic styles based on the theme.
        /// </summary>
        private void ApplyDynamicStyles()
        {
        }

        /// <summary>
        /// Method to handle the PropertyChanged event in thickness palette.
        /// </summary>
        /// <param name="sender">The Source of the event.</param>
        /// <param name="e">Arguements for the event.</param>
        private void ThicknessPalette_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Initialize the component.
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Event to handle the Eraser thickness for change value.
        /// </summary>
        /// <param name="sender">The Source of the event.</param>
        /// <param name="e">Arguements for the event.</param>
        private void EraserThicknessValue_Changed(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event to handle the Thickness commands.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        private void OnThicknessChanges(object? parameter)
        {
        }

        /// <summary>
        /// Sets slider values.
        /// </summary>
        internal void SetSliderValues()
        {
        }
        /// <summary>
        /// Sets the background color of the border.
        /// </summary>
        internal Color BorderBackgroundColor
        {
            // Write-only: there is no getter, so the applied border colour cannot be read back
            // through this property.
            set
            {
            }
        }

        /// <summary>
        /// Both theme callbacks re-run the full ApplyDynamicStyles, whichever theme source changed.
        /// The oldTheme and newTheme names are never consulted, so the result depends only on the
        /// theme in effect when the call is made.
        /// </summary>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();
        }
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();
        }
    }
}
