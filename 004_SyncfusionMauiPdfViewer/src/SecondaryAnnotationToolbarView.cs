/*
 * Builds and drives the secondary annotation toolbar, which holds page menu, annotation selector,
 * color palette, border width and opacity items. AddItems creates one SfToolbarItem per dictionary
 * entry and gives some keys custom views. Type gets a three-image grid, ColorPalatte gets a
 * palette image over a swatch of the current color, and BorderWidth and BackgroundColor get their
 * template image recolored. Every ColorBehavior created here gets its own
 * SecondaryAnnotationToolbarViewModel as binding context. Taps are routed by StyleId to CalvaRo
 * methods that open menus, the palette or a slider, and long presses on two items show named
 * tooltips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class SecondaryAnnotationToolbarView : Toolbar
    {
        #region Fields
        CalvaRo pdfViewer;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SecondaryAnnotationToolbarView"/> class.
        /// </summary>
        /// <param name="pdfviewer"></param>
        public SecondaryAnnotationToolbarView(CalvaRo pdfviewer)
        {
            this.Toolbar.Touched += SecondaryAnnotationToolbar_Touch;
            this.Toolbar.Tapped += SecondaryAnnotationToolbar_Tapped;
            this.Toolbar.LongPressed += SecondaryAnnotationToolbar_LongPressed;
            this.pdfViewer = pdfviewer;
        }
        #endregion

        #region Internal Method  

        /// <summary>
        /// Empty body; calling it releases nothing.
        /// </summary>
        internal void DisposeItem()
        {
        }
        internal void AddItems(Dictionary<string, (string name, Color color)> ToolbarIconsItems, bool isLeadingItems)
        {
            foreach (var item in ToolbarIconsItems)
            {
                    SfToolbarItem sfToolbarItem = new SfToolbarItem();
                    sfToolbarItem.ID = item.Key;
                    // Names containing "stroke" or "active" get no StyleId or icon, so taps and
                    // long presses on them match no case.
                    if (!item.Value.name.Contains("stroke") && !item.Value.name.Contains("active"))
                    {
                        sfToolbarItem.StyleId = item.Value.name;
                        sfToolbarItem.Icon = item.Value.name + ".svg";
                    }
                    if (isLeadingItems)
                        base.Add(sfToolbarItem);
                    else
                    {
                        // Column widths total 30 + 35 + 35 + 28 = 128. The images go in columns 0,
                        // 1 and 3, and column 2 stays empty.
                        if (item.Key == "Type")
                        {

                            Grid TypeToolbarGrid = new Grid();
                            TypeToolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 30 });
                            TypeToolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 35 });
                            TypeToolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 35 });
                            TypeToolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 28 });
                            Image line = new Image()
                            {
                                Source = "line.svg",
                                HeightRequest = 25,
                                WidthRequest = 30,
                                Margin = new Thickness(0, 0, 5, 0),
                                VerticalOptions = LayoutOptions.Center,
                                AutomationId = "LineStyle"
                            };
                            // Each image gets its own view model instance, and every instance
                            // subscribes to the static BackgroundColorChange event when it is
                            // constructed.
                            line.Behaviors.Add(new ColorBehavior
                            {
                                BindingContext = new SecondaryAnnotationToolbarViewModel()
                            });

                            Image solidGuide = new Image()
                            {
                                Source = "solidguide.svg",
                                HeightRequest = 30,
                                WidthRequest = 30,                         
                                VerticalOptions = LayoutOptions.Center,
                                AutomationId = "RectangleStyle"
                            };
                            solidGuide.Behaviors.Add(new ColorBehavior
                            {
                                BindingContext = new SecondaryAnnotationToolbarViewModel()
                            });

                            Image rectDropDown = new Image()
                            {
                                Source = "Vector/dropdown.svg",
                                HeightRequest = 16,
                                WidthRequest = 16,
                                VerticalOptions = LayoutOptions.Center,
                                HorizontalOptions=LayoutOptions.End,
                            };
                            rectDropDown.Behaviors.Add(new ColorBehavior
                            {
                                BindingContext = new SecondaryAnnotationToolbarViewModel()
                            });

                            TypeToolbarGrid.Add(line, 0, 0);
                            TypeToolbarGrid.Add(solidGuide, 1, 0);
                            TypeToolbarGrid.Add(rectDropDown, 3, 0);

                            // The item is added before its view is replaced with the grid.
                            base.Add(sfToolbarItem);
                            sfToolbarItem.ToolbarItemView = TypeToolbarGrid;
                        }
                        else if (item.Key == "BorderWidth" || item.Key == "BackgroundColor")
                        {
                            // The template's default image behaviors are replaced with a single
                            // ColorBehavior. The item is added only when the template is a ToolbarItemView.
                            SfToolbarItemView? toolbarItemView = ToolbarElement.GetTemplate(this.Toolbar, sfToolbarItem);
                            (toolbarItemView as ToolbarItemView)?.ImageView.Behaviors.Clear();
                            if (toolbarItemView is ToolbarItemView)
                            {
                                var view = toolbarItemView as ToolbarItemView;
                                view!.ImageView.Behaviors.Add(new ColorBehavior
                                {
                                    BindingContext = new SecondaryAnnotationToolbarViewModel()
                                });
                                // Unlike the other trailing items, these two are added through
                                // this.Toolbar.Add rather than base.Add.
                                this.Toolbar.Add(sfToolbarItem);
                            }
                        }
                        else if(item.Key == "ColorPalatte")
                        {
                            // A 27×27 palette image with a 15×15 framed swatch at the bottom
                            // centre. The swatch copies SecondaryAnnotationSelector.CurrentColor
                            // once, when the item is built, rather than binding to it.
                            sfToolbarItem.ToolbarItemView = new Grid()
                            {
                                Children = 
                                {
                                    new Image()
                                    {
                                        Source = "paletteimage.svg",
                                        HeightRequest=27,
                                        WidthRequest=27,

                                        Behaviors =
                                        {new ColorBehavior
                                        {
                                            BindingContext = new SecondaryAnnotationToolbarViewModel()
                                        }
                                    }
                                    },
                                    new Frame()
                                    {
                                        WidthRequest = 15,
                                        HeightRequest = 15,
                                        BorderColor = Color.FromArgb("#383A3D"),
                                        BackgroundColor=Syncfusion.Maui.PdfViewer.SecondaryAnnotationSelector.CurrentColor,
                                        HorizontalOptions=LayoutOptions.Center,
                                        VerticalOptions= LayoutOptions.End
                                    }
                                }                               
                            };
                            base.Add(sfToolbarItem);
                        }
                        else
                        {
                            base.Add(sfToolbarItem);
                        }
                    }    
            }
        }
        private void SecondaryAnnotationToolbar_LongPressed(object? sender, ToolbarLongPressEventArgs e)
        {
            if (e.ToolbarItem.StyleId != null)
            {
                // Tooltips appear only for PageMenu and AnnotationSelector. The bounds fetched
                // here only decide whether to show one, and ShowTooltip fetches them again.
                if (e.ToolbarItem.StyleId == "PageMenu" || e.ToolbarItem.StyleId == "AnnotationSelector")
                {
                    Rect? itemRect = this.pdfViewer.GetBounds(
                           this.Toolbar.ToolbarItemCollection[this.Toolbar.ToolbarItemCollection.IndexOf(e.ToolbarItem as SfToolbarItem)]);

                    if (itemRect != null)
                        this.ShowTooltip(e.ToolbarItem as SfToolbarItem, e.ToolbarItem.StyleId);
                }
            }
        }

        private void ShowTooltip(SfToolbarItem toolbarItem, string name)
        {
            Rect? itemRect = this.pdfViewer.GetBounds(toolbarItem);
            string text;
            // For example, AnnotationSelector shows "Line"; any other name gets empty text.
            switch (name)
            {
                case "PageMenu":
                    text = "Page Manipulation";
                    break;
                case "AnnotationSelector":
                    text = "Line";
                    break;
                default:
                    text = "";
                    break;
            }
            if (itemRect != null)
                ManageTooltipView(toolbarItem, itemRect.Value, text);
        }

        private void SecondaryAnnotationToolbar_Touch(object? sender, ToolbarTouchEventArgs e)
        {
            // Dims any touched item to 0.3 on press and restores 1 on every other status, without
            // a type check.
            if (e.Status == ToolbarTouchStatus.Pressed)
            {
                var item = e.ToolbarItem;
                item.Opacity = 0.3;
            }
            else
            {
                var item = e.ToolbarItem;
                item.Opacity = 1;
            }
        }

        private void SecondaryAnnotationToolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {
            var item = e.ToolbarItem as SfToolbarItem;
            if (item == null) return;
            // The ColorPalatte item opens the palette for "BackgroundColor". The BackgroundColor
            // item opens the SOpacity slider and BorderWidth opens SBorderWidth.
            switch (item.StyleId)
            {
                case "PageMenu":
                    this.pdfViewer.ShowPageMenu();
                    break;
                case "AnnotationSelector":
                    this.pdfViewer.ShowAnnotationSelector();
                    break;
                case "ColorPalatte":
                    this.pdfViewer.ShowPalatte("BackgroundColor");
                    break;
                case "BorderWidth":
                    this.pdfViewer.ShowSlider("SBorderWidth");
                    break;
                case "BackgroundColor":
                    this.pdfViewer.ShowSlider("SOpacity");
                    break;
            }
        }
        #endregion

        #region Override Methods
        internal override void ChangeVisibility(bool isVisible)
        {
            // Does nothing when the toolbar is already in the requested state; IsVisible changes
            // without waiting for the fade.
            if (this.IsVisible != isVisible)
            {
                if (isVisible)
                {
                    this.FadeTo(1, (uint)Constants.maxZoomAnimationtime);
                    this.IsVisible = true;
                }
                else
                {
                    this.FadeTo(0, (uint)Constants.minZoomAnimationtime);
                    this.IsVisible = false;
                }
            }
        }

        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            // Appends to the inner Toolbar; the index i is not used.
            this.Toolbar.Add(toolbarItem);
        }
        #endregion
    }
}
