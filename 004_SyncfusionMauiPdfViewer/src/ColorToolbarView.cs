/*
 * Provides the colour swatch strip for annotation editing and sends a tapped swatch to the fill or
 * stroke settings of a CalvaRo instance. AddItems copies the view model's flags for which palette
 * and which free-text colour is being edited into private fields, paints the stroke and fill
 * previews with the current annotation colours and puts the items into TrailingView. A tap on a
 * TrailingView item reaches OnColorClicked, which uses those fields to choose SetFillColor or
 * SetStrokeColor; both write only while AnnotationMode is None. Hiding the strip copies the
 * palette colours back into the annotation settings.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Internals;
using Microsoft.Maui.Controls.Shapes;

namespace Syncfusion.Maui.PdfViewer
{
    internal class ColorToolbarView : Toolbar
    {
        #region Fields

        private CalvaRo? pdfViewer = null;
        #region Internal Variables

        /// <summary>
        /// Decides whether a tapped swatch sets fill (true) or stroke (false); filled from the view
        /// model in AddItems or through the setter below.
        /// </summary>
        private bool isFillColorToolbarVisible;
        private bool isStrokeColorToolbarVisible;
        /// <summary>
        /// When true, a stroke-side swatch sets the free-text font colour instead of the shared
        /// stroke colour.
        /// </summary>
        private bool isFreetextFontColorChanging;
        /// <summary>
        /// When true, a fill-side swatch sets the free-text fill colour instead of the shared fill
        /// colour.
        /// </summary>
        private bool isFreetextFillColorChanging;

        #endregion

        #endregion

        #region Internal Properties

        /// <summary>
        /// Write-only; the flag is read back only inside this class when a swatch is tapped.
        /// </summary>
        internal bool IsFillColorToolbarVisible
        {
            set
            {
                this.isFillColorToolbarVisible = value;
            }
        }

        internal bool IsStrokeColorToolbarVisible
        {
            set
            {

                this.isStrokeColorToolbarVisible = value;
            }
        }

        internal bool IsFreetextFontColorChanging
        {
            set
            {
                this.isFreetextFontColorChanging = value;
            }
        }

        internal bool IsFreetextFillColorChanging
        {
            set
            {
                this.isFreetextFillColorChanging = value;
            }
        }

        /// <summary>
        /// Assigning an icon restores its colour to both the annotation and palette settings,
        /// chosen by its ColorType. A null icon or a disposed viewer does nothing, and a type other
        /// than Fill or Stroke matches no case.
        /// </summary>
        internal ToolbarColorIcon PreviousSelectedColorIcon
        {
            set
            {
                var icon = value;
                if (pdfViewer != null && icon != null)
                {
                    switch (icon.ColorType)
                    {
                        case ColorType.Fill:
                            // The chained assignment writes the palette value first and then gives
                            // the same colour to the annotation settings, so the two stay equal.
                            this.pdfViewer.AnnotationSettings.FillColor =
                                this.pdfViewer.ColorPaletteSettings.FillColor = icon.Color;
                            break;

                        case ColorType.Stroke:
                            this.pdfViewer.AnnotationSettings.StrokeColor =
                                this.pdfViewer.ColorPaletteSettings.StrokeColor = icon.Color;
                            break;
                    }
                }
            }
        }

        #endregion

        #region Constructor
        public ColorToolbarView(CalvaRo pdfviewer)
        {
            this.pdfViewer = pdfviewer;
            // The Tapped subscription on TrailingView is the path by which a swatch changes
            // colours.
            this.PropertyChanging += FixedToolbarView_PropertyChanging;
            this.TrailingView.Tapped += Toolbar_Tapped;

        }
        #endregion

        #region Event
        private void FixedToolbarView_PropertyChanging(object? sender, PropertyChangingEventArgs e)
        {
            
        }

        private void Toolbar_LongPressed(object? sender, ToolbarLongPressEventArgs e)
        {
            
        }

        private void ShowTooltip(SfToolbarItem toolbarItem, string name)
        {
            
        }

        private void Toolbar_Touch(object? sender, ToolbarTouchEventArgs e)
        {
           
        }

        private void Toolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {
            // Only items whose view is a ToolbarColorIcon react; other trailing items fail the
            // property pattern and are ignored.
            if (e.ToolbarItem is SfToolbarItem { ToolbarItemView: ToolbarColorIcon icon })
                OnColorClicked(icon.Color);
        }

        /// <summary>
        /// The swatch's colour goes to the fill or the stroke, as the palette shown picks.
        /// </summary>
        private void OnColorClicked(object? parameter)
        {
            // A parameter that is not a Color, or a disposed viewer, makes the tap a no-op.
            if (parameter is Color color && pdfViewer is not null)
            {
                if (isFillColorToolbarVisible)
                    SetFillColor(color, pdfViewer.AnnotationMode);
                else
                    SetStrokeColor(color, pdfViewer.AnnotationMode);
            }
        }

        /// <summary>
        /// Acts only when the mode is None. The free-text fill colour is kept apart; otherwise
        /// palette and annotation fill are set together, e.g. tapping red with no free-text edit
        /// sets both FillColor values to red.
        /// </summary>
        private void SetFillColor(Color color, AnnotationMode annotationMode)
        {
            if (annotationMode == AnnotationMode.None && pdfViewer is not null)
            {
                if (isFreetextFillColorChanging)
                    pdfViewer.AnnotationSettings.FreeText.FillColor = color;
                else
                    pdfViewer.ColorPaletteSettings.FillColor = pdfViewer.AnnotationSettings.FillColor = color;
            }
        }

        /// <summary>
        /// Acts only when the mode is None. The free-text font colour goes to FreeText settings;
        /// otherwise the palette and annotation stroke are set together.
        /// </summary>
        private void SetStrokeColor(Color color, AnnotationMode annotationMode)
        {
            if (annotationMode == AnnotationMode.None && pdfViewer is not null)
            {
                if (isFreetextFontColorChanging)
                    pdfViewer.AnnotationSettings.FreeText.Color = color;
                else
                    pdfViewer.ColorPaletteSettings.StrokeColor = pdfViewer.AnnotationSettings.StrokeColor = color;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// For each recognised key the matching view model flag is copied first, so later taps know
        /// which colour target is active, then the item is fetched with GetView and appended to
        /// TrailingView in dictionary order; unknown keys are skipped.
        /// </summary>
        internal void AddItems(Dictionary<string, (string, bool, Color)> ToolbarIconsItems, bool isLeadingItems)
        {
            SfToolbarItem? toolbarItem;
            foreach (KeyValuePair<string, (string, bool, Color)> keyValuePair in ToolbarIconsItems)
            {
                var value = keyValuePair.Value.Item1.ToString();
                var key = keyValuePair.Key.ToString();
                if (key.Equals("Stroke_Color_Id"))
                {
                    if (this.pdfViewer is not null && pdfViewer.ViewModel != null)
                    {
                        isStrokeColorToolbarVisible = pdfViewer.ViewModel.IsStrokeColorToolbarVisible;
                    }

                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        // In an active annotation mode the stroke preview is enabled and
                        // repainted; with mode None it is disabled and keeps its old colours.
                        if (this.pdfViewer != null && this.pdfViewer.AnnotationMode != Syncfusion.Maui.PdfViewer.AnnotationMode.None)
                        {
                            toolbarItem.IsEnabled = true;
                            if (toolbarItem.ToolbarItemView is ToolbarColorIcon icon && icon.Value != null)
                            {
                                // The icon's Value must be a ColorGrid or the cast throws. The
                                // grid background and, when present, the StackLayout at
                                // Children[0].Children[0] both take the current stroke colour.
                                ColorGrid colorGrid= (ColorGrid)icon.Value;
                                colorGrid.BackgroundColor = this.pdfViewer.AnnotationSettings.StrokeColor;
                                if (colorGrid.Children.Count > 0 && colorGrid.Children[0] is StackLayout stackLayout)
                                {
                                    if (stackLayout.Children.Count > 0 && stackLayout.Children[0] is StackLayout layout)
                                    {
                                        layout.Background = this.pdfViewer.AnnotationSettings.StrokeColor;
                                    }
                                }
                            }
                        }
                        else
                        {
                            toolbarItem.IsEnabled = false;
                        }

                        this.TrailingView.Add(toolbarItem);
                    }
                }
                if (key.Equals("Fill_Color_Id"))
                {
                    if (this.pdfViewer is not null && pdfViewer.ViewModel != null)
                    {
                        isFillColorToolbarVisible = pdfViewer.ViewModel.IsFillColorToolbarVisible;
                    }
                    
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        // Unlike the stroke item, the fill item's IsEnabled is left as GetView
                        // produced it; only its preview colours change, and only in an active
                        // mode.
                        if (this.pdfViewer != null && this.pdfViewer.AnnotationMode != Syncfusion.Maui.PdfViewer.AnnotationMode.None)
                        {
                            if (toolbarItem.ToolbarItemView is ToolbarColorIcon icon && icon.Value != null)
                            {
                                ColorGrid colorGrid = (ColorGrid)icon.Value;
                                colorGrid.BackgroundColor = this.pdfViewer.AnnotationSettings.FillColor;
                                if(colorGrid.Children.Count > 0 && colorGrid.Children[0] is StackLayout stackLayout)
                                {
                                    if (stackLayout.Children.Count > 0 && stackLayout.Children[0] is StackLayout layout)
                                    {
                                        layout.Background = this.pdfViewer.AnnotationSettings.FillColor;
                                    }
                                }
                            }
                        }
                        
                        this.TrailingView.Add(toolbarItem);
                    }
                }
                if (key.Equals("Freetext_FontColor_Id"))
                {
                    if (this.pdfViewer is not null && pdfViewer.ViewModel != null)
                    {
                        isFreetextFontColorChanging = pdfViewer.ViewModel.IsFreeTextFontColorChanging;
                    }
                    
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.TrailingView.Add(toolbarItem);
                    }
                }
                if (key.Equals("Freetext_FillColor_Id"))
                {
                    if (this.pdfViewer is not null && pdfViewer.ViewModel != null)
                    {
                        isFreetextFillColorChanging = pdfViewer.ViewModel.IsFreeTextFillColorChanging;
                    }
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.TrailingView.Add(toolbarItem);
                    }
                }
            }
        }

        #endregion

        #region Override

        /// <summary>
        /// ShowView runs on every call. On hide, the top padding is set to the annotation view
        /// height and the annotation fill and stroke are overwritten with the palette's fill and
        /// stroke.
        /// </summary>
        internal override void ChangeVisibility(bool isVisible)
        {
            IsVisible = isVisible;
            ShowView();

            if (pdfViewer is not null)
            {
                if (!isVisible)
                {
                    this.LayoutRoot.Padding = new Thickness(0, Constants.AnnotationViewDefaultHeight, 0, 0);
                    this.pdfViewer.AnnotationSettings.FillColor = pdfViewer.ColorPaletteSettings.FillColor;
                    this.pdfViewer.AnnotationSettings.StrokeColor = pdfViewer.ColorPaletteSettings.StrokeColor;
                }
            }
        }

        /// <summary>
        /// An index of -1 appends to TrailingView; any other value inserts there, and the cast to
        /// SfToolbarItem throws for other item types.
        /// </summary>
        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            if (i == -1)
            {
                this.TrailingView.Add(toolbarItem);
            }
            else
            {
                this.TrailingView.Insert((SfToolbarItem)toolbarItem, i);
            }
        }

        #endregion
    }
}
