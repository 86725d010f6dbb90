using System;
using Microsoft.Maui.Controls;
using Syncfusion.Licensing;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The PDF viewer control: shows the pages of the document set to <see cref="DocumentSource"/>,
    /// scrolls and zooms them, and holds the toolbars, annotations, form fields and search that act on them.
    /// </summary>
    public partial class CalvaRo : SfView
    {
        /// <summary>Identifies the <see cref="DocumentSource"/> bindable property.</summary>
        public static readonly BindableProperty DocumentSourceProperty =
            BindableProperty.Create(nameof(DocumentSource), typeof(object), typeof(CalvaRo), null, propertyChanged: (bindable, oldValue, newValue) => ((CalvaRo)bindable).OnDocumentSourceChanged(newValue));

        /// <summary>Identifies the <see cref="PageNumber"/> bindable property.</summary>
        public static readonly BindableProperty PageNumberProperty =
            BindableProperty.Create(nameof(PageNumber), typeof(int), typeof(CalvaRo), 0);

        /// <summary>Identifies the <see cref="PageCount"/> bindable property.</summary>
        public static readonly BindableProperty PageCountProperty =
            BindableProperty.Create(nameof(PageCount), typeof(int), typeof(CalvaRo), 0);

        /// <summary>Identifies the <see cref="PageLayoutMode"/> bindable property.</summary>
        public static readonly BindableProperty PageLayoutModeProperty =
            BindableProperty.Create(nameof(PageLayoutMode), typeof(PageLayoutMode), typeof(CalvaRo), PageLayoutMode.Continuous);

        /// <summary>Identifies the <see cref="ZoomMode"/> bindable property.</summary>
        public static readonly BindableProperty ZoomModeProperty =
            BindableProperty.Create(nameof(ZoomMode), typeof(ZoomMode), typeof(CalvaRo), ZoomMode.Default);

        /// <summary>Identifies the <see cref="ZoomFactor"/> bindable property.</summary>
        public static readonly BindableProperty ZoomFactorProperty =
            BindableProperty.Create(nameof(ZoomFactor), typeof(double), typeof(CalvaRo), 1d);

        /// <summary>Identifies the <see cref="AnnotationMode"/> bindable property.</summary>
        public static readonly BindableProperty AnnotationModeProperty =
            BindableProperty.Create(nameof(AnnotationMode), typeof(AnnotationMode), typeof(CalvaRo), AnnotationMode.None);

        /// <summary>Identifies the <see cref="UndoCount"/> bindable property.</summary>
        internal static readonly BindableProperty UndoCountProperty =
            BindableProperty.Create(nameof(UndoCount), typeof(int), typeof(CalvaRo), 0);

        /// <summary>Identifies the <see cref="RedoCount"/> bindable property.</summary>
        internal static readonly BindableProperty RedoCountProperty =
            BindableProperty.Create(nameof(RedoCount), typeof(int), typeof(CalvaRo), 0);

        /// <summary>
        /// Gets or sets the document to show: a <see cref="System.IO.Stream"/> or the bytes of a PDF file.
        /// </summary>
        public object? DocumentSource
        {
            get => this.GetValue(DocumentSourceProperty);
            set => this.SetValue(DocumentSourceProperty, value);
        }

        /// <summary>Gets the number of the page shown at the top of the view, from 1.</summary>
        public int PageNumber
        {
            get => (int)this.GetValue(PageNumberProperty);
            internal set => this.SetValue(PageNumberProperty, value);
        }

        /// <summary>Gets the number of pages of the loaded document.</summary>
        public int PageCount
        {
            get => (int)this.GetValue(PageCountProperty);
            internal set => this.SetValue(PageCountProperty, value);
        }

        /// <summary>Gets or sets whether the pages run on one after another or show one at a time.</summary>
        public PageLayoutMode PageLayoutMode
        {
            get => (PageLayoutMode)this.GetValue(PageLayoutModeProperty);
            set => this.SetValue(PageLayoutModeProperty, value);
        }

        /// <summary>Gets or sets whether the pages fit the width or the whole page into the view.</summary>
        public ZoomMode ZoomMode
        {
            get => (ZoomMode)this.GetValue(ZoomModeProperty);
            set => this.SetValue(ZoomModeProperty, value);
        }

        /// <summary>Gets or sets the zoom of the pages; 1 shows them at their fitted size.</summary>
        public double ZoomFactor
        {
            get => (double)this.GetValue(ZoomFactorProperty);
            set => this.SetValue(ZoomFactorProperty, Math.Clamp(value, Constants.MinimumMinMaxValue / 100d, Constants.MaximumMinMaxValue / 100d));
        }

        /// <summary>Gets or sets the annotation that touches on the pages draw.</summary>
        public AnnotationMode AnnotationMode
        {
            get => (AnnotationMode)this.GetValue(AnnotationModeProperty);
            set => this.SetValue(AnnotationModeProperty, value);
        }

        /// <summary>Gets how many changes can be undone.</summary>
        internal int UndoCount
        {
            get => (int)this.GetValue(UndoCountProperty);
            set => this.SetValue(UndoCountProperty, value);
        }

        /// <summary>Gets how many undone changes can be redone.</summary>
        internal int RedoCount
        {
            get => (int)this.GetValue(RedoCountProperty);
            set => this.SetValue(RedoCountProperty, value);
        }

        /// <summary>Occurs when a document has loaded.</summary>
        public event EventHandler<DocumentLoadedEventArgs>? DocumentLoaded;

        /// <summary>Occurs when a document could not be loaded.</summary>
        public event EventHandler<DocumentLoadFailedEventArgs>? DocumentLoadFailed;

        /// <summary>Occurs when the document needs a password to open.</summary>
        public event EventHandler<PasswordRequestedEventArgs>? PasswordRequested;

        /// <summary>Gets the settings of the annotations drawn on the pages.</summary>
        public AnnotationSettings AnnotationSettings { get; private set; }

        /// <summary>The view state the toolbars share.</summary>
        internal CalvaRoViewModel ViewModel { get; } = new CalvaRoViewModel();

        internal int CurrentPageNumber => this.PageNumber;

        internal int TotalPageCount => this.PageCount;

        /// <summary>The index of the current page, from 0.</summary>
        internal int CurrentIndex => this.PageNumber - 1;

        /// <summary>The zoom, in percent.</summary>
        internal int ZoomPercentage => (int)Math.Round(this.ZoomFactor * 100);

        internal double ZoomLevel => this.ZoomFactor;
    }

    /// <summary>
    /// The state the viewer's toolbars and search share.
    /// </summary>
    internal partial class CalvaRoViewModel
    {
        internal BottomToolbarView? BottomToolbarView { get; set; }

        internal bool IsStrokeColorToolbarVisible { get; set; }

        internal bool IsFillColorToolbarVisible { get; set; }

        internal bool IsFreeTextFontColorChanging { get; set; }

        internal bool IsFreeTextFillColorChanging { get; set; }

        /// <summary>How far the overlay toolbar is scrolled across.</summary>
        internal double OverlayScrollViewX { get; set; }

        /// <summary>True while no licence is registered: the trial alert then shows.</summary>
        internal bool IsTrial => !SyncfusionLicenseProvider.IsLicensed;
    }
}
