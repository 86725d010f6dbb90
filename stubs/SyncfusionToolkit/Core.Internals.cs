// Stand-in for Syncfusion.Maui.Core.Internals: drawable views, touch and keyboard listeners,
// toolbar items, the layouts the image editor builds on (ImageEditorLayoutBase, ImageViewExt,
// SfInteractiveScrollView) and the element helpers. Only what the project calls; touches and keys
// reach the listeners from whoever raises them (the host has no pointer).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>A view drawn through OnDraw.</summary>
    public partial class SfDrawableView : View, IDrawable
    {
        protected virtual void OnDraw(ICanvas canvas, RectF dirtyRect) { }

        public void InvalidateDrawable() => Handler?.Invoke(nameof(InvalidateDrawable));

        void IDrawable.Draw(ICanvas canvas, RectF dirtyRect) => OnDraw(canvas, dirtyRect);
    }

    public enum PointerActions
    {
        Pressed,
        Moved,
        Released,
        Cancelled,
    }

    public partial class PointerEventArgs : EventArgs
    {
        public PointerEventArgs(long pointerId, PointerActions action, Point touchPoint, PointerKind kind = PointerKind.Mouse, bool isEraserInverted = false)
        {
            PointerId = pointerId;
            Action = action;
            TouchPoint = touchPoint;
            Kind = kind;
            this.isEraserInverted = isEraserInverted;
        }

        readonly bool isEraserInverted;

        public long PointerId { get; }

        public PointerActions Action { get; }

        /// <summary>Where the pointer is, in the listener's own coordinates.</summary>
        public Point TouchPoint { get; }

        public PointerKind Kind { get; }

        public List<Microsoft.Maui.TouchPoint> Touches => new List<Microsoft.Maui.TouchPoint> { new Microsoft.Maui.TouchPoint(TouchPoint) };

        /// <summary>True when a pen is used with its eraser end.</summary>
        public bool IsEraserInverted() => isEraserInverted;
    }

    public interface ITouchListener
    {
        void OnTouch(PointerEventArgs e);
    }

    public enum SystemKey
    {
        None,
        Tab,
    }

    public partial class KeyEventArgs : EventArgs
    {
        public KeyEventArgs(SystemKey key) { Key = key; }

        public KeyEventArgs(KeyboardKeys keys, NavigationReason navigationReason = NavigationReason.None)
        {
            Keys = keys;
            NavigationReason = navigationReason;
        }

        public SystemKey Key { get; }

        public KeyboardKeys Keys { get; }

        /// <summary>Which way the key moves the focus (Tab forward, Shift+Tab back).</summary>
        public NavigationReason NavigationReason { get; }

        public bool Handled { get; set; }
    }

    public interface IKeyboardListener
    {
        void OnKeyDown(KeyEventArgs args);

        void OnKeyUp(KeyEventArgs args);
    }

    /// <summary>
    /// An item of a toolbar: its icon and text, or a view of the caller's own; selecting it shows
    /// its overlay. The pointer on it reaches its toolbar's events.
    /// </summary>
    public partial class SfToolbarItem : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfToolbarItem), null, propertyChanged: (b, o, n) => ((SfToolbarItem)b).UpdateIcon());

        readonly Label label = new Label();

        public SfToolbarItem()
        {
            Content = label;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Name { get; set; }

        public string Key { get; set; }

        public string ID { get; set; }

        /// <summary>The file name of the item's icon.</summary>
        public string Icon { get; set; }

        public object ToolIdentity { get; set; }

        public object ToolbarItem { get; set; }

        public Color HighlightColor { get; set; }

        public double IconTextSize { get; set; } = 14;

        /// <summary>The frame the item's view lies in.</summary>
        public View FrameProperties => this;

        /// <summary>A view of the caller's own shown in place of the icon and text.</summary>
        public View ToolbarItemView
        {
            get => Content == label ? null : Content;
            set => Content = value ?? label;
        }

        public bool IsSelected { get; set; }

        public bool IsOverlayVisible { get; private set; }

        public SfToolbar Toolbar { get; internal set; }

        public void Select() => IsSelected = true;

        public void Unselect() => IsSelected = false;

        public void ShowHideOverlay(bool isVisible) => IsOverlayVisible = isVisible;

        /// <summary>Shows the item's text (or, without one, its icon's name).</summary>
        public void UpdateIcon() => label.Text = Text ?? System.IO.Path.GetFileNameWithoutExtension(Icon);
    }

    /// <summary>The view a toolbar shows for an item.</summary>
    public partial class SfToolbarItemView : ContentView
    {
    }

    /// <summary>The view of an item that shows its icon.</summary>
    public partial class ToolbarItemView : SfToolbarItemView
    {
        public ToolbarItemView()
        {
            Content = ImageView;
        }

        public Image ImageView { get; } = new Image();
    }

    /// <summary>Finds the view a toolbar shows for one of its items.</summary>
    public static partial class ToolbarElement
    {
        public static SfToolbarItemView GetTemplate(object toolbar, SfToolbarItem item)
        {
            var view = new ToolbarItemView();
            view.ImageView.Source = item.Icon;
            return view;
        }
    }

    /// <summary>The view that holds the page shown in single-page mode.</summary>
    public partial class SinglePageViewContainer : ContentView
    {
    }

    public static partial class ElementExtensions
    {
        /// <summary>The nearest ancestor of the given type, or null.</summary>
        public static T FindParent<T>(this Element element) where T : Element
        {
            for (var parent = element?.Parent; parent != null; parent = parent.Parent)
                if (parent is T found)
                    return found;
            return null;
        }

        /// <summary>Sets a value as the control's own mapping would, below any value the app set.</summary>
        public static void SetMappedPropertyValue(this BindableObject bindable, BindableProperty property, object value)
        {
            if (!bindable.IsSet(property) || Equals(bindable.GetValue(property), property.DefaultValue))
                bindable.SetValue(property, value);
        }
    }

    /// <summary>Lays every child out over the whole of its parent, each by its own options and margin.</summary>
    public sealed partial class FillLayoutManager : ILayoutManager
    {
        readonly Layout layout;

        public FillLayoutManager(Layout layout) { this.layout = layout; }

        public Size Measure(double widthConstraint, double heightConstraint)
        {
            var padding = layout.Padding;
            double width = 0, height = 0;
            foreach (var child in layout.Where(c => c.Visibility != Visibility.Collapsed))
            {
                var size = child.Measure(widthConstraint - padding.HorizontalThickness, heightConstraint - padding.VerticalThickness);
                width = Math.Max(width, size.Width);
                height = Math.Max(height, size.Height);
            }
            return new Size(width + padding.HorizontalThickness, height + padding.VerticalThickness);
        }

        public Size ArrangeChildren(Rect bounds)
        {
            var inner = new Rect(bounds.X + layout.Padding.Left, bounds.Y + layout.Padding.Top,
                Math.Max(0, bounds.Width - layout.Padding.HorizontalThickness), Math.Max(0, bounds.Height - layout.Padding.VerticalThickness));
            foreach (var child in layout.Where(c => c.Visibility != Visibility.Collapsed))
                child.Arrange(inner);
            return bounds.Size;
        }
    }

    /// <summary>The image editor's layouts: children over the whole layout.</summary>
    public partial class ImageEditorLayoutBase : Layout
    {
        /// <summary>The room a layout keeps around its content for shadows and handles.</summary>
        public double Elevation { get; set; }

        protected override ILayoutManager CreateLayoutManager() => new FillLayoutManager(this);
    }

    /// <summary>An image view that says when its image has loaded and takes a size from its owner.</summary>
    public partial class ImageViewExt : Image
    {
        double width = -1, height = -1;

        public ImageViewExt()
        {
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Source) && Source != null)
                    Dispatcher.Dispatch(() => ImageLoaded?.Invoke(this, EventArgs.Empty));
            };
        }

        public event EventHandler ImageLoaded;

        /// <summary>The size the owner gives the image, -1 until given one.</summary>
        public new double Width
        {
            get => width >= 0 ? width : base.Width;
            set => width = value;
        }

        public new double Height
        {
            get => height >= 0 ? height : base.Height;
            set => height = value;
        }

        public new Task InvalidateMeasure()
        {
            base.InvalidateMeasure();
            return Task.CompletedTask;
        }
    }

    public enum ZoomMode
    {
        Enable,
        Disable,
        Enabled,
        Disabled,
    }

    public enum ScrollMode
    {
        Both,
        Horizontal,
        Vertical,
        None,
    }

    public partial class ZoomEventArgs : EventArgs
    {
        public ZoomEventArgs(double newZoomFactor, double currentFocusX, double currentFocusY)
        {
            NewZoomFactor = newZoomFactor;
            CurrentFocusX = currentFocusX;
            CurrentFocusY = currentFocusY;
        }

        public double NewZoomFactor { get; }

        public double CurrentFocusX { get; }

        public double CurrentFocusY { get; }
    }

    /// <summary>
    /// A scroll view whose content can be zoomed: ZoomTo scales the content about a focus point and
    /// keeps the offset inside the content.
    /// </summary>
    public partial class SfInteractiveScrollView : Layout
    {
        public static readonly BindableProperty LeftThumbColorProperty = BindableProperty.Create(nameof(LeftThumbColor), typeof(Color), typeof(SfInteractiveScrollView));
        public static readonly BindableProperty TopThumbColorProperty = BindableProperty.Create(nameof(TopThumbColor), typeof(Color), typeof(SfInteractiveScrollView));
        public static readonly BindableProperty RightThumbColorProperty = BindableProperty.Create(nameof(RightThumbColor), typeof(Color), typeof(SfInteractiveScrollView));
        public static readonly BindableProperty BottomThumbColorProperty = BindableProperty.Create(nameof(BottomThumbColor), typeof(Color), typeof(SfInteractiveScrollView));

        View content;
        double zoomFactor = 1;

        public Color LeftThumbColor { get => (Color)GetValue(LeftThumbColorProperty); set => SetValue(LeftThumbColorProperty, value); }
        public Color TopThumbColor { get => (Color)GetValue(TopThumbColorProperty); set => SetValue(TopThumbColorProperty, value); }
        public Color RightThumbColor { get => (Color)GetValue(RightThumbColorProperty); set => SetValue(RightThumbColorProperty, value); }
        public Color BottomThumbColor { get => (Color)GetValue(BottomThumbColorProperty); set => SetValue(BottomThumbColorProperty, value); }

        public bool FillViewport { get; set; }

        public ZoomMode ZoomMode { get; set; } = ZoomMode.Enabled;

        public ScrollMode ScrollMode { get; set; }

        public ScrollBarVisibility ScrollBarVisibility { get; set; }

        public double MinZoomFactor { get; set; } = 1;

        public double MaxZoomFactor { get; set; } = 5;

        /// <summary>True when a zoom ended below the smallest factor and should go back to it.</summary>
        public bool ShouldResetZoom => ZoomFactor < MinZoomFactor;

        public double ZoomFactor
        {
            get => zoomFactor;
            set => zoomFactor = Math.Clamp(value, MinZoomFactor, MaxZoomFactor);
        }

        public Size ScrollOffset { get; set; }

        public Size ContentSize { get; set; }

        /// <summary>The ways the content can be scrolled.</summary>
        public ScrollOrientation ContentOrientation { get; set; } = ScrollOrientation.Both;

        public float ScrollX => (float)ScrollOffset.Width;

        public float ScrollY => (float)ScrollOffset.Height;

        /// <summary>The size of the part of the content that is shown.</summary>
        public Size ViewportSize => new Size(Math.Max(0, Width - Padding.HorizontalThickness), Math.Max(0, Height - Padding.VerticalThickness));

        /// <summary>Scrolls to the offset, kept inside the content as far as the orientation lets it scroll.</summary>
        public void ScrollTo(double x, double y)
        {
            double maxX = Math.Max(0, ContentSize.Width - ViewportSize.Width), maxY = Math.Max(0, ContentSize.Height - ViewportSize.Height);
            x = ContentOrientation is ScrollOrientation.Horizontal or ScrollOrientation.Both ? Math.Clamp(x, 0, maxX) : ScrollX;
            y = ContentOrientation is ScrollOrientation.Vertical or ScrollOrientation.Both ? Math.Clamp(y, 0, maxY) : ScrollY;
            ScrollTo(new Size(x, y));
        }

        public event EventHandler<ScrollChangedEventArgs> ScrollChanged;

        /// <summary>The view that is scrolled and zoomed; it takes the place of any other child.</summary>
        public View Content
        {
            get => content;
            set
            {
                Children.Clear();
                content = value;
                if (value != null)
                    Children.Add(value);
            }
        }

        public event EventHandler<ZoomEventArgs> ZoomStarted;

        public event EventHandler<ZoomEventArgs> ZoomChanged;

        public event EventHandler<ZoomEventArgs> ZoomEnded;

        public event EventHandler<ScrolledEventArgs> ScrolledEvent;

        /// <summary>The scrolling arithmetic of this view.</summary>
        public ScrollViewCore ScrollViewCore => scrollViewCore ??= new ScrollViewCore(this);

        ScrollViewCore scrollViewCore;

        internal void ScrollTo(Size offset)
        {
            ScrollOffset = offset;
            ScrolledEvent?.Invoke(this, new ScrolledEventArgs(offset.Width, offset.Height));
            ScrollChanged?.Invoke(this, new ScrollChangedEventArgs(offset.Width, offset.Height));
        }

        /// <summary>Zooms to the factor about the point of the content; the animation length is not waited for.</summary>
        public void ZoomTo(double zoomFactor, int duration, Point point)
        {
            if (ZoomMode is ZoomMode.Disable or ZoomMode.Disabled)
                return;
            var focus = new ZoomEventArgs(zoomFactor, point.X, point.Y);
            ZoomStarted?.Invoke(this, focus);
            ZoomFactor = zoomFactor;
            ZoomChanged?.Invoke(this, new ZoomEventArgs(ZoomFactor, point.X, point.Y));
            ZoomEnded?.Invoke(this, new ZoomEventArgs(ZoomFactor, point.X, point.Y));
        }

        public void ResetZoom()
        {
            ZoomFactor = MinZoomFactor;
            ScrollTo(Size.Zero);
        }

        protected override ILayoutManager CreateLayoutManager() => new FillLayoutManager(this);
    }

    /// <summary>Keeps a zoomed scroll view's offset on the point the zoom is about, and inside the content.</summary>
    public sealed partial class ScrollViewCore
    {
        readonly SfInteractiveScrollView scrollView;

        public ScrollViewCore(SfInteractiveScrollView scrollView) { this.scrollView = scrollView; }

        /// <summary>Scrolls so that the focus keeps its place in the zoomed content.</summary>
        public void AdjustScrolling(Size scrollableArea, Size contentSize, Size viewportSize, Thickness padding, double horizontalProportion, double verticalProportion, double focusX, double focusY, ScrollMode scrollMode, bool isAnimating)
        {
            double x = scrollMode is ScrollMode.Both or ScrollMode.Horizontal ? horizontalProportion * scrollableArea.Width - focusX : scrollView.ScrollOffset.Width;
            double y = scrollMode is ScrollMode.Both or ScrollMode.Vertical ? verticalProportion * scrollableArea.Height - focusY : scrollView.ScrollOffset.Height;
            scrollView.ScrollTo(Clamp(new Size(x, y), contentSize, viewportSize));
        }

        /// <summary>Brings the offset back inside the content after its size changed.</summary>
        public void SetUpContent(Size contentSize, Size viewportSize, Thickness padding) =>
            scrollView.ScrollTo(Clamp(scrollView.ScrollOffset, contentSize, viewportSize));

        static Size Clamp(Size offset, Size contentSize, Size viewportSize) =>
            new Size(Math.Clamp(offset.Width, 0, Math.Max(0, contentSize.Width - viewportSize.Width)), Math.Clamp(offset.Height, 0, Math.Max(0, contentSize.Height - viewportSize.Height)));
    }
}
