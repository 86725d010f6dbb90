using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ScrollHeadView
    {
        private PageLayoutMode m_pageLayoutMode;

        /// <summary>The view whose touches the scroll head listens to.</summary>
        private View? m_touchListener;

        internal CalvaRo? PdfViewer { get; set; }

        private Style? GetStyle(string key) => DynamicResourceExt.GetStyle(key);

        /// <summary>Names the scroll head for screen readers and UI tests.</summary>
        private void UpdateAccessbilityForControl()
        {
            this.AutomationId = this.StyleId;
            SemanticProperties.SetDescription(this, "Scroll head: tap to go to a page");
        }

        private void VisualElementSetDynamicResource()
        {
            this.SetDynamicResource(VisualElement.BackgroundColorProperty, "ScrollHeadBackgroundColor");
        }

        /// <summary>Listens to the touches on the attached view, and to taps on the scroll head itself.</summary>
        private void InitializeGesture()
        {
            this.m_touchListener?.RemoveTouchListener(this);
            this.m_touchListener = this.m_attachedView;
            this.m_touchListener?.AddTouchListener(this);
            if (this.GestureRecognizers.Count == 0)
            {
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, e) => this.OnTap(new TapEventArgs(new List<Microsoft.Maui.TouchPoint> { new Microsoft.Maui.TouchPoint(e.GetPosition(this) ?? default) }));
                this.GestureRecognizers.Add(tap);
            }
        }

        /// <summary>Follows the scroll view: the head moves down as the pages scroll and shows the page number.</summary>
        internal void WireEventHandler(SfInteractiveScrollViewExt scrollView)
        {
            scrollView.ScrollChanged += this.OnScrollChanged;
            this.AttachedScrollView = scrollView;
        }

        internal void UnWireEventHandler(SfInteractiveScrollViewExt scrollView)
        {
            scrollView.ScrollChanged -= this.OnScrollChanged;
            this.AttachedScrollView = null;
        }

        private void OnScrollChanged(object? sender, ScrollChangedEventArgs e)
        {
            var scrollView = (SfInteractiveScrollViewExt)sender!;
            double range = scrollView.ContentSize.Height - scrollView.ViewportSize.Height;
            this.CanShow(range > 0);
            if (range > 0)
            {
                this.TranslateYTo(e.ScrollY / range);
            }
        }
    }

    internal static class PageLayoutModeDependency
    {
        internal static bool IsContinuous(PageLayoutMode pageLayoutMode) => pageLayoutMode == PageLayoutMode.Continuous;
    }

    internal partial class PageCountLabelView
    {
        private Style? GetStyle(string key) => DynamicResourceExt.GetStyle(key);

        /// <summary>The named element of the view's content.</summary>
        private object? GetTemplateChild(string name) => this.FindByName(name);

        /// <summary>Gives the view its two labels, found by their names: the page number and the page count.</summary>
        internal void CreateLabels()
        {
            var pageNumber = new Label();
            var pageCount = new Label();
            var content = new HorizontalStackLayout { Children = { pageNumber, pageCount } };
            INameScope scope = new NameScope();
            NameScope.SetNameScope(this, scope);
            scope.RegisterName("m_pagecontent", pageNumber);
            scope.RegisterName("m_pagetotal", pageCount);
            this.Content = content;
        }
    }

    public partial class PasswordRequestedEventArgs
    {
        internal PasswordRequestedEventArgs(object documentSource, bool isPasswordPropertyHidden)
        {
            this.documentSource = documentSource;
            this.IsPasswordPropertyHidden = isPasswordPropertyHidden;
        }

        /// <summary>True when the password of a document already open was dropped, so it is not offered again.</summary>
        internal bool IsPasswordPropertyHidden { get; }
    }

    internal partial class SelectionEndHelper
    {
        /// <summary>Turns and scales a selection bubble with the page.</summary>
        private void RotateAndScale(Microsoft.Maui.Controls.Shapes.Path selectionBubble)
        {
            selectionBubble.Rotation = this.rotation;
            selectionBubble.Scale = this.zoomFactor;
        }
    }
}
