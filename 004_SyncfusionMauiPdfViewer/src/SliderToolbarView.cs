/*
 * Configures one shared slider for whichever annotation setting is being edited: stroke thickness,
 * fill or stroke opacity, or free-text size. Setter-only flags select the mode. SetSliderValues,
 * which the IsVisible change handler calls, takes the range, step and current value from the
 * viewer and subscribes ValueChangeEnd. When the user releases the slider, Slider_ValueChangeEnd
 * checks the same flags in the same order and writes the value back to the viewer's selectors,
 * renderer and annotation settings. It also updates the label that sits right after the slider in
 * the fixed toolbar view.
 */
using Microsoft.Maui.Graphics.Text;
using System;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class SliderToolbarView
    {
        #region Fields
        /// <summary>
        /// SetSliderValues returns early while this is null.
        /// </summary>
        private Syncfusion.Maui.Sliders.SfSlider? slider = null;
        private bool isThicknessToolbarVisible = false;
        /// <summary>
        /// Ranges are 1–10 for thickness, 5–25 for the eraser and 0–100 for opacity as a percent.
        /// Text size reuses the thickness minimum and adds 2 to the maximum, giving 1–12.
        /// </summary>
        private float minimumThickness = 1, maximumThickness = 10, minimumEraserThickness = 5, maximumEraserThickness = 25, minimumOpacity = 0, maximumOpacity = 100;
        private bool isFillOpacityToolbarVisible = false;
        private bool isStrokeOpacityToolbarVisible = false;
        private bool isFreetextFillColorChanging = false;
        private bool isFreetextStrokeColorChanging = false;
        private bool isTextSizeToolbarVisible = false;
        private bool isFreeTextFontColorPalatteVisible;
        /// <summary>
        /// The child after the slider must be a Label; both change handlers cast it and write the
        /// value into it.
        /// </summary>
        private Grid fixedToolbarView=null!;
        private bool isAddedInView;
        CalvaRo pdfViewer;
        #endregion

        #region Properties

        /// <summary>
        /// These setters only store the flag and do not reconfigure the slider, so SetSliderValues
        /// must run afterwards for a new mode to take effect.
        /// </summary>
        internal bool IsThicknessToolbarVisible
        {
            set
            {
                if (isThicknessToolbarVisible != value)
                {
                    isThicknessToolbarVisible = value;                    
                }
            }
        }

        internal bool IsFillOpacityToolbarVisible
        {
            set
            {
                if (isFillOpacityToolbarVisible != value)
                {
                    isFillOpacityToolbarVisible = value;
                    
                }
            }
        }

        internal bool IsStrokeOpacityToolbarVisible
        {
            set
            {
                if (isStrokeOpacityToolbarVisible != value)
                {
                    isStrokeOpacityToolbarVisible = value;
                    
                }
            }
        }

        internal bool IsFreetextFillColorChanging
        {
            set
            {
                if (isFreetextFillColorChanging != value)
                {
                    isFreetextFillColorChanging = value;
                }
            }
        }

        internal bool IsFreetextStrokeColorChanging
        {
            set
            {
                if (isFreetextStrokeColorChanging != value)
                {
                    isFreetextStrokeColorChanging = value;
                }
            }
        }

        internal bool IsFreeTextFontColorPalatteVisible
        {
            set
            {
                if (isFreeTextFontColorPalatteVisible != value)
                {
                    isFreeTextFontColorPalatteVisible = value;
                }
            }
        }

        internal bool IsTextSizeToolbarVisible
        {
            set
            {
                if (isTextSizeToolbarVisible != value)
                {
                    isTextSizeToolbarVisible = value;
                }
            }
        }
        internal bool IsAddedInView
        {
            set 
            { 
                isAddedInView = value;
            }
        }
        internal Grid FixedToolbarView
        {
            set
            {
                fixedToolbarView = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SliderToolbarView"/> class.
        /// </summary>
        /// <param name="pdfviewer"></param>
        public SliderToolbarView(CalvaRo pdfviewer)
        {
            this.pdfViewer = pdfviewer;
        }
        #endregion

        #region Event
        private void Toolbar_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reconfigures the slider whenever visibility changes, in either direction.
            if ((e.PropertyName == "IsVisible"))
            {
                    this.SetSliderValues();
            }
        }
        #endregion

        #region Methods

        internal void SetSliderValues()
        {
            if (this.slider == null) return;
            // Each showing subscribes the slider's handler once.
            this.slider.ValueChangeEnd -= this.Slider_ValueChangeEnd;
            // Flags are tested in a fixed order: thickness before opacity, and opacity before text
            // size. With no flag set, the slider keeps its old settings and stays unsubscribed.
            if (this.isThicknessToolbarVisible)
            {
                this.slider.Minimum = this.minimumThickness;
                this.slider.Maximum = this.maximumThickness;
                // The eraser range replaces the thickness range, giving 5–25 instead of 1–10.
                if (this.pdfViewer.AnnotationSelector.IsEraserSelected)
                {
                    this.slider.Minimum = this.minimumEraserThickness;
                    this.slider.Maximum = this.maximumEraserThickness;
                }
                this.slider.Value = this.pdfViewer.SecondaryAnnotationSelector.CurrentStrokeThickness;
                this.slider.ValueChangeEnd += Slider_ValueChangeEnd;
                this.slider.StepSize = 0.1f;
            }
            else if (this.isFillOpacityToolbarVisible || this.isStrokeOpacityToolbarVisible)
            {
                this.slider.Minimum = this.minimumOpacity;
                this.slider.Maximum = this.maximumOpacity;
                switch(this.pdfViewer.SecondaryAnnotationSelector.CurrentAnnotationType)
                {
                    case AnnotationType.Arrow:
                    case AnnotationType.Underline:
                    case AnnotationType.Square:
                    case AnnotationType.Circle:
                        // For these four types, the active track is gray when opacity is above 0
                        // and #93B0D2 at 0.
                        this.slider.TrackStyle.ActiveFill = new SolidColorBrush(this.pdfViewer.SecondaryAnnotationSelector.CurrentOpacity > 0 ?
                            Colors.Gray : Color.FromArgb("#93B0D2"));
                        break;
                }
                // Opacity is stored as 0–1 and shown as a percent, so 0.5 becomes 50; the cast
                // truncates any fraction.
                this.slider.Value = (int)(this.pdfViewer.SecondaryAnnotationSelector.CurrentOpacity * 100);
                this.slider.ValueChangeEnd += Slider_ValueChangeEnd;
                // Steps of 5 from a minimum of 0 keep values whole, which matters because
                // OnOpacityChanges parses them as integers.
                this.slider.StepSize = 5;
            }
            else if (this.isTextSizeToolbarVisible)
            {
                this.slider.Minimum = this.minimumThickness;
                this.slider.Maximum = this.maximumThickness+2;
                // The shown text size is truncated, so 11.6 appears as 11, while the step stays
                // 0.1.
                this.slider.Value = (int)this.pdfViewer.PdfViewerRenderer.TextSize;
                this.slider.ValueChangeEnd += Slider_ValueChangeEnd;
                this.slider.StepSize = 0.1f;

            }
        }

        private void Slider_ValueChangeEnd(object? sender, EventArgs e)
        {
            if (this.isThicknessToolbarVisible)
                this.OnThicknessChanges((sender as Syncfusion.Maui.Sliders.SfSlider)!.Value);
            else if (this.isFillOpacityToolbarVisible || this.isStrokeOpacityToolbarVisible)
                this.OnOpacityChanges((sender as Syncfusion.Maui.Sliders.SfSlider)!.Value);
            else if (this.isTextSizeToolbarVisible)
                this.OnTextSizeChanges(Double.Parse((sender as Syncfusion.Maui.Sliders.SfSlider)!.Value.ToString()));
        }

        private void OnTextSizeChanges(double newValue)
        {
            // For example, 10.46 is stored as 10.46 and shown as "10.5pt" after rounding to one
            // decimal.
            this.pdfViewer.PdfViewerRenderer.TextSize = (float)newValue;
            this.pdfViewer.PdfViewerRenderer.TextSizeString = $"{Math.Round(newValue, 1)}pt";
        }

        private void OnThicknessChanges(object parameter)
        {
            object newValue = parameter;
            if (newValue != null)
            {
                // The raw slider value becomes both the stroke thickness and the label text (3.7
                // shows "3.7"). The eraser thickness follows only while the ink tool mode is
                // Eraser.
                this.pdfViewer.SecondaryAnnotationSelector.CurrentStrokeThickness = Convert.ToSingle(newValue);
                var ThicknessValueLabel = this.fixedToolbarView.Children[this.fixedToolbarView.Children.IndexOf(this.slider!) + 1] as Label;
                ThicknessValueLabel!.Text = newValue.ToString();
                if (this.pdfViewer.Ink.ToolMode == InkToolMode.Eraser)
                    this.pdfViewer.EraserSettings.Thickness = Convert.ToSingle(newValue);
            }
        }

        private void OnOpacityChanges(object parameter)
        {
            var newValue = parameter;
            if (newValue != null)
            {
                switch(this.pdfViewer.SecondaryAnnotationSelector.CurrentAnnotationType)
                {
                    case AnnotationType.Arrow:
                    case AnnotationType.Underline:
                        // Only Arrow and Underline recolor the track here, using the same gray or
                        // #93B0D2 rule as SetSliderValues.
                        this.slider!.TrackStyle.ActiveFill = new SolidColorBrush(Int32.Parse(newValue.ToString()!) > 0 ?
                        Colors.Gray : Color.FromArgb("#93B0D2"));
                        break;
                }
                // The value's text must parse as a whole number; for example, 45 becomes 0.45.
                var value = (float)Int32.Parse(newValue.ToString()!) / 100;
                var OpacityValueLabel = this.fixedToolbarView.Children[this.fixedToolbarView.Children.IndexOf(this.slider!) + 1] as Label;
                OpacityValueLabel!.Text = newValue.ToString();

                // Fill mode writes CurrentOpacity, and for Highlight, Square and Circle it also
                // writes HighlightOpacity.
                if (this.isFillOpacityToolbarVisible)
                {
                    
                        this.pdfViewer.SecondaryAnnotationSelector.CurrentOpacity = (float)value;
                        switch (this.pdfViewer.SecondaryAnnotationSelector.CurrentAnnotationType)
                        {
                            case AnnotationType.Highlight:
                            case AnnotationType.Square:
                            case AnnotationType.Circle:
                            this.pdfViewer.AnnotationSelector.HighlightOpacity = (float)value;
                            break;
                        }
                   
                }
                else
                {
                    // Stroke mode applies the value as the alpha of the current stroke color
                    // instead of a separate opacity.
                    this.pdfViewer.SecondaryAnnotationSelector.CurrentStrokeColor = this.pdfViewer.SecondaryAnnotationSelector.CurrentStrokeColor.WithAlpha(value);
                    switch (this.pdfViewer.SecondaryAnnotationSelector.CurrentAnnotationType)
                    {
                        case AnnotationType.Highlight:
                        case AnnotationType.Square:
                        case AnnotationType.Circle:
                            this.pdfViewer.AnnotationSelector.HighlightBorderColor = this.pdfViewer.AnnotationSelector.HighlightBorderColor.WithAlpha(value);
                            break;
                    }
                }
                // Pushes the updated selector values into the viewer's annotation settings for the
                // current type; other types get no push.
                switch (this.pdfViewer.SecondaryAnnotationSelector.CurrentAnnotationType)
                {
                    case AnnotationType.Highlight:
                        // Highlight and underline colors take HighlightOpacity as their alpha
                        // unless it is exactly 1, in which case the base color is used unchanged.
                        this.pdfViewer.Highlight.Color = this.pdfViewer.AnnotationSelector.HighlightOpacity != 1 ? (Color)this.pdfViewer.AnnotationSelector.CurrentHighlightColor.WithAlpha(this.pdfViewer.AnnotationSelector.HighlightOpacity) : this.pdfViewer.AnnotationSelector.CurrentHighlightColor;
                        this.pdfViewer.Underline.Color = this.pdfViewer.AnnotationSelector.HighlightOpacity != 1 ? (Color)this.pdfViewer.AnnotationSelector.CurrentUnderlineColor.WithAlpha(this.pdfViewer.AnnotationSelector.HighlightOpacity) : this.pdfViewer.AnnotationSelector.CurrentUnderlineColor;
                        break;
                    case AnnotationType.Square:
                    case AnnotationType.Circle:
                        this.pdfViewer.ShapeAnnotation.BorderWidth = this.pdfViewer.SecondaryAnnotationSelector.CurrentStrokeThickness;
                        this.pdfViewer.ShapeAnnotation.Color = this.pdfViewer.SecondaryAnnotationSelector.CurrentStrokeColor;
                        this.pdfViewer.ShapeAnnotation.Opacity = this.pdfViewer.SecondaryAnnotationSelector.CurrentOpacity;
                        this.pdfViewer.ShapeAnnotation.FillColor = this.pdfViewer.SecondaryAnnotationSelector.CurrentFillColor;
                        break;
                    case AnnotationType.FreeText:
                        this.pdfViewer.FreeText.BorderColor = this.pdfViewer.SecondaryAnnotationSelector.CurrentStrokeColor;
                        this.pdfViewer.FreeText.FillColor = this.pdfViewer.SecondaryAnnotationSelector.CurrentFillColor;
                        this.pdfViewer.FreeText.Opacity = this.pdfViewer.SecondaryAnnotationSelector.CurrentOpacity;
                        break;
                }
            }
        }
        #endregion
    }
}
