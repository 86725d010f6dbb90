using System;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.PdfViewer;
using Syncfusion.Maui.TabView;
using Syncfusion.Maui.Sliders;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class FreeTextColorPalette : ContentView, INotifyPropertyChanged, IThemeElement
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FreeTextColorPalette"/> class.
        /// </summary>
        /// <param name="pdfviewer">The PDF viewer control.</param>
        internal FreeTextColorPalette(CalvaRo pdfviewer)
        {
            // Only InitializeComponent runs here; the pdfviewer argument is not stored and no
            // theme styling is applied from this constructor.
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initialize the component.
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Event to handle the opacity slider changed event.
        /// </summary>
        /// <param name="sender">The Source of the event.</param>
        /// <param name="e">Arguements for the event.</param>
        private void OpacitySliderChanged(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event to handle the Tabview layout changed event.
        /// </summary>
        /// <param name="sender">The Source of the event.</param>
        /// <param name="e">Arguements for the event.</param>       
        private void SfTabView_LayoutChanged(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event to handle the PropertyChanged event in color palette.
        /// </summary>
        /// <param name="sender">The Source of the event.</param>
        /// <param name="e">Arguements for the event.</param>
        private void ColorPalette_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Sets slider values.
        /// </summary>
        internal void SetSliderValues()
        {
        }

        /// <summary>
        /// Event to handle the Opacity commands.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        private void OnOpacityCommand(object? parameter)
        {
        }

        /// <summary>
        /// Event to handle the color commands.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        private void OnColorCommand(object? parameter)
        {
        }

        /// <summary>
        /// Event to handle the current selected color.
        /// </summary>
        private void CurrentSelectedColor()
        {
        }

        /// <summary>
        /// Event to handle the choose color.
        /// </summary>
        /// <param name="color">The chosen color.</param>
        /// <param name="grid">The color grid.</param>
        private void ChooseColor(Color color, ColorGrid grid)
        {
        }

        /// <summary>
        /// Event to handle the stroke for no color
        /// </summary>
        /// <param name="sender">The Source of the event.</param>
        /// <param name="e">Arguements for the event.</param>
        private void StrokeNoColor_Clicked(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event to handle the Fill for no color
        /// </summary>
        /// <param name="sender">The Source of the event.</param>
        /// <param name="e">Arguements for the event.</param>
        private void FillNoColor_Clicked(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Method to handle the tabview selection changed in color palette.
        /// </summary>
        /// <param name="sender">The Source of the event.</param>
        /// <param name="e">Arguements for the event.</param>        
        private void OnSelectionChanged(object? sender, TabSelectionChangedEventArgs e)
        {
        }

        #endregion
    }
}
