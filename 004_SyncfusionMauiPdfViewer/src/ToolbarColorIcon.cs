/*
 * Draws a toolbar color swatch as a Border that holds two ellipse shapes, a fill and a selection
 * ring. Their colors come from stored fields, with application-resource fallbacks. The constructor
 * fixes the fill stroke color from its argument or the resource default. Later theme changes
 * reapply the stroke, fill and selection colors through ApplyDynamicStyles unless the swatch is
 * disabled. A "Fluent" theme name is resolved into FluentDark or FluentLight.
 */
namespace Syncfusion.Maui.PdfViewer
{
    using System.Windows;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Controls.Shapes;
    using Microsoft.Maui.Graphics;
    using Microsoft.Maui.Platform;
    using Syncfusion.Maui.Core.Internals;
    using Syncfusion.Maui.Graphics;
    using Syncfusion.Maui.Themes;    
    internal partial class ToolbarColorIcon : Border, IThemeElement
    {
        /// <summary>
        /// A null color falls back to the ToolbarColorIconFillEllipseStrokeColor getter. That
        /// getter reads the resource, or a fixed hex color when the key is absent, and the result
        /// is stored so later reads keep it.
        /// </summary>
        public ToolbarColorIcon(Color color = null)
        {            
            if (color != null)
            {
                this.fillEllipseStrokeColor = color;

            }
            else
            {
                this.fillEllipseStrokeColor = this.ToolbarColorIconFillEllipseStrokeColor;

            }
            
            this.FillEllipse = new Ellipse()
            {
                Fill = new SolidColorBrush(Colors.Transparent),
            };
            // The ring's stroke is the stored selection color when set, otherwise the
            // resource-backed getter's value (black when the resource is absent).
            this.SelectionStroke = new Ellipse()
            {
                Fill = new SolidColorBrush(Colors.Transparent),
                Stroke = toolBarIconSelectionStrocktrokeColor != null ? toolBarIconSelectionStrocktrokeColor : ToolbarColorIconSelectionStroketrokeColor,                   
                StrokeThickness = 1,
                Margin = new Thickness(0, 0, 0, 0),
            };
            this.Stroke = Colors.Transparent;
            this.StrokeThickness = 1;
        }
        internal Color Color { get { return this.color; } set { this.color = value; } }

        private Ellipse fillEllipse;

        private Ellipse selectionStroke;

        /// <summary>
        /// Like IconLabel and SelectionStroke, replacing an existing ellipse copies the new one's
        /// Margin onto the old one before switching the field.
        /// </summary>
        internal Ellipse FillEllipse { get { return this.fillEllipse; } set { if (value != null && this.fillEllipse != null) { this.fillEllipse.Margin = value.Margin; } this.fillEllipse = value; } }

        internal Ellipse SelectionStroke { get { return this.selectionStroke; } set { if (value != null && this.selectionStroke != null) { this.selectionStroke.Margin = value.Margin; } this.selectionStroke = value; } }

        internal Color toolBarIconSelectionStrocktrokeColor;
      
        /// <summary>
        /// The stored value wins; otherwise the PdfViewerToolbarColorIconFillEllipseStrokeColor
        /// resource is used, and without it a fixed hex color.
        /// </summary>
        internal Color ToolbarColorIconFillEllipseStrokeColor
        {
            get
            {
                return this.fillEllipseStrokeColor != null ? fillEllipseStrokeColor : Application.Current.Resources.TryGetValue("PdfViewerToolbarColorIconFillEllipseStrokeColor", out var color) ? ((Color)color) : Color.FromArgb("#797979");
            }
            set
            {
                    this.fillEllipseStrokeColor = value;
            }
        }
        internal Color ToolbarColorIconSelectionStroketrokeColor
        {
            get
            {
                return this.toolBarIconSelectionStrocktrokeColor != null ? toolBarIconSelectionStrocktrokeColor : Application.Current.Resources.TryGetValue("PdfViewerToolbarColorIconSelectionStrokeStrokeColor", out var color) ? ((Color)color) : Colors.Black;
            }
            set
            {
                this.toolBarIconSelectionStrocktrokeColor = value;
            }
        }
        /// <summary>
        /// Does nothing while isDisabled is set. For any Fluent name and for None, it sets the
        /// border stroke to the fill stroke color, makes the fill transparent and recolors the
        /// selection ring; None also sets StrokeThickness back to 1. Other theme names change
        /// nothing.
        /// </summary>
        void ApplyDynamicStyles()
        {
            if (!isDisabled)
            {
                if (this.ControlThemeName == "FluentDark" || this.ControlThemeName == "FluentLight" || this.ControlThemeName == "Fluent")
                {
                    this.Background = Colors.Transparent;
                    this.Stroke = ToolbarColorIconFillEllipseStrokeColor;
                    this.FillEllipse.Fill = Colors.Transparent;
                    this.SelectionStroke.Stroke = this.ToolbarColorIconSelectionStroketrokeColor;
                }

                if(this.ControlThemeName=="None")
                {
                    this.StrokeThickness = 1;                    
                    this.Stroke = ToolbarColorIconFillEllipseStrokeColor;
                    this.FillEllipse.Fill = Colors.Transparent;
                    this.SelectionStroke.Stroke = this.ToolbarColorIconSelectionStroketrokeColor;
                }
            }
        }
        /// <summary>
        /// Restyles with the current ControlThemeName before a "Fluent" name is resolved to its
        /// light or dark variant; any other new name goes to ApplyControlTheme.
        /// </summary>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            this.ApplyDynamicStyles();
            if(newTheme=="Fluent")
            {
                this.OnCommonThemeChanged(oldTheme, newTheme);
            }
            else
            {
                this.ApplyControlTheme();
            }
        }

        /// <summary>
        /// Picks FluentDark when the app requests the dark theme and FluentLight otherwise,
        /// including when there is no current Application.
        /// </summary>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            if (newTheme == "Fluent")
            {
                if (Application.Current?.RequestedTheme == global::Microsoft.Maui.ApplicationModel.AppTheme.Dark)
                {
                    this.ControlThemeName = "FluentDark";
                }
                else
                {
                    this.ControlThemeName = "FluentLight";
                }
            }
        }
    }
}
