using System;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.PdfViewer;
using Syncfusion.Maui.Sliders;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Unlike the other panels here, this one does not implement IThemeElement, so it receives no
    /// theme-change callbacks.
    /// </summary>
    internal class OpacityPalette : ContentView
    {
        /// <summary>
        /// Gets or sets the opacityGrid
        /// </summary>
        private Grid opacityGrid { get; set; }

        /// <summary>
        /// Gets or sets the opacitySlider
        /// </summary>
        private SfSlider opacitySlider { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpacityPalette"/> class.
        /// </summary>
        /// <param name="pdfviewer">The PDF viewer control.</param>
        internal OpacityPalette(CalvaRo pdfviewer)
        {
            // Only InitializeComponent runs here; the pdfviewer argument is not stored.
            InitializeComponent();
        }
        /// <summary>
        /// Method to handle the PropertyChanged event in opacity palette.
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
        /// Event to handle the slider value change.
        /// </summary>
        /// <param name="sender">The Source of the event.</param>
        /// <param name="e">Arguements for the event.</param>
        private void EraserThicknessValue_Changed(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event to handle the Opacity commands.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        private void OnOpacityChanges(object? parameter)
        {
        }

        /// <summary>
        /// Sets slider values.
        /// </summary>
        internal void SetSliderValues()
        {
        }
    }
}
