using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        /// <summary>Occurs when text on a page is selected: the text, its page and the bounds of its lines.</summary>
        public event EventHandler<TextSelectionChangedEventArgs>? TextSelectionChanged;

        /// <summary>Keeps the text of the pages and what of it is selected.</summary>
        internal TextInfoManager TextInfoManager { get; } = new TextInfoManager();

        /// <summary>The menu over the selected text: copy, and the text markups.</summary>
        internal TextSelectionContextMenu SelectionContextMenu { get; } = new TextSelectionContextMenu { IsVisible = false };

        private void InitializeTextSelection()
        {
            this.SelectionContextMenu.AddItems(new List<string> { "Copy", "Highlight", "Underline", "Strikethrough", "Squiggly" });
            this.SelectionContextMenu.ItemTapped += this.OnSelectionMenuItemTapped;
            this.TextInfoManager.SelectionChanged += (sender, e) => this.OnTextSelected();
            this.TextInfoManager.ContextMenuNeeded += (sender, e) => this.ShowSelectionContextMenu();
            this.TextInfoManager.SelectionInfoChanged += (sender, e) =>
            {
                if (this.TextInfoManager.SelectedText?.Length is null or 0)
                {
                    this.SelectionContextMenu.IsVisible = false;
                }
            };
        }

        /// <summary>Reads the text of the pages, for the selection, and listens to the touches on the page.</summary>
        private void AttachTextSelection(PdfDocumentManager documentManager, PdfPageView pageView, AnnotationContainerExt annotationLayer)
        {
            this.TextInfoManager.AssignDocumentManager(documentManager);
            this.TextInfoManager.StoreTextAsync(pageView.PageNumber);
            annotationLayer.Touched += (sender, e) => this.OnPageTouched(pageView, e);
        }

        /// <summary>With no annotation mode on, pressing and dragging on a page selects its text word by word.</summary>
        private void OnPageTouched(PdfPageView pageView, PointerEventArgs e)
        {
            if (this.AnnotationMode != AnnotationMode.None)
            {
                return;
            }

            switch (e.Action)
            {
                case PointerActions.Pressed:
                    this.TextInfoManager.SelectTextAt(pageView.PageNumber, e.TouchPoint, SelectionEnd.Start);
                    break;
                case PointerActions.Moved:
                    this.TextInfoManager.SelectTextAt(pageView.PageNumber, e.TouchPoint, SelectionEnd.End);
                    break;
                case PointerActions.Released:
                    this.TextInfoManager.EndSelection();
                    break;
            }
        }

        /// <summary>Tells the selected text, its page and its lines' bounds in page points, and shows the menu over it.</summary>
        private void OnTextSelected()
        {
            int pageNumber = this.TextInfoManager.CurrentSelectionPageNumber;
            double zoom = this.DocumentManager!.GetZoomFactor(pageNumber) * this.DocumentManager.ZoomPercentage;
            var args = new TextSelectionChangedEventArgs(this.TextInfoManager.SelectedText.ToString(), pageNumber)
            {
                SelectedTextLineBounds = this.TextInfoManager.SelectedTextLineBoundsInPixels
                    .Select(bounds => new Syncfusion.Drawing.RectangleF((float)(bounds.X / zoom), (float)(bounds.Y / zoom), (float)(bounds.Width / zoom), (float)(bounds.Height / zoom))).ToList(),
            };
            this.TextSelectionChanged?.Invoke(this, args);
            this.ShowSelectionContextMenu();
        }

        /// <summary>Shows the menu over the first selected line, on its page.</summary>
        private void ShowSelectionContextMenu()
        {
            var bounds = this.TextInfoManager.SelectedTextLineBoundsInPixels;
            var page = this.DocumentManager?.Pages.FirstOrDefault(page => page.PageNumber == this.TextInfoManager.CurrentSelectionPageNumber);
            if (page == null || bounds == null || bounds.Count == 0)
            {
                return;
            }

            (this.SelectionContextMenu.Parent as Layout)?.Remove(this.SelectionContextMenu);
            AbsoluteLayout.SetLayoutBounds(this.SelectionContextMenu, new Rect(bounds[0].X, Math.Max(0, bounds[0].Y - 40), AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            page.Children.Add(this.SelectionContextMenu);
            this.SelectionContextMenu.IsVisible = true;
        }

        /// <summary>Copy puts the selected text on the clipboard; a markup item asks for that markup over it. The selection then ends.</summary>
        private async void OnSelectionMenuItemTapped(object? sender, ItemTappedEventArgs e)
        {
            var text = this.TextInfoManager.SelectedText?.ToString() ?? string.Empty;
            if (e.Item == "Copy")
            {
                await Clipboard.Default.SetTextAsync(text);
            }
            else
            {
                this.TextInfoManager.RequestTextMarkup(e.Item);
            }

            this.SelectionContextMenu.IsVisible = false;
            this.TextInfoManager.InformSelectionChanged();
        }
    }
}
