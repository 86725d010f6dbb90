using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Core.Localization;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The state the toolbar strips' drop-down lists share with the viewer: its texts, its zoom
    /// and page layout, the colours used last, the sticky note icon and the stamp to place.
    /// </summary>
    internal class PdfViewerBase
    {
        internal PdfViewerBase(CalvaRo pdfViewer)
        {
            this.PdfViewer = pdfViewer;
        }

        internal CalvaRo PdfViewer { get; }

        /// <summary>The viewer's localized texts.</summary>
        internal LocalizationResourceAccessor LocalizationResourceAccessor { get; } = new CalvaRoResources();

        internal ZoomMode ZoomMode
        {
            get => this.PdfViewer.ZoomMode;
            set => this.PdfViewer.ZoomMode = value;
        }

        /// <summary>The viewer's page layout mode.</summary>
        internal PageLayoutMode PageViewMode
        {
            get => this.PdfViewer.PageLayoutMode;
            set => this.PdfViewer.PageLayoutMode = value;
        }

        /// <summary>The name of the icon the next sticky note takes.</summary>
        internal string? CurrentSelectedIcon { get; set; }

        /// <summary>The colours chosen before, newest first.</summary>
        internal List<Color> recentlyUsedColors { get; } = new List<Color>();

        /// <summary>The colours used, newest first, each once.</summary>
        internal ObservableCollection<Color> CurrentUsedColorCollection { get; } = new ObservableCollection<Color>();

        internal Color currentSelectedColor = Colors.Black;

        /// <summary>The colour the palette chose last.</summary>
        internal Color CurrentSelectedColor => this.currentSelectedColor;

        /// <summary>The standard stamp the next tap places, or null.</summary>
        internal StampType? SelectedStampType { get; private set; }

        /// <summary>The custom stamp the next tap places, or null.</summary>
        internal CustomStampDataModel? SelectedCustomStamp { get; private set; }

        /// <summary>Whether the annotation toolbar shows while the stamp is placed.</summary>
        internal bool ShowAnnotationToolbarWhilePlacing { get; private set; }

        /// <summary>Starts placing the standard stamp of the name.</summary>
        internal Task StartStandardStampInteraction(string stampName, bool showAnnotationToolbar)
        {
            this.SelectedStampType = System.Enum.Parse<StampType>(stampName);
            this.SelectedCustomStamp = null;
            return this.StartStampInteraction(showAnnotationToolbar);
        }

        /// <summary>Starts placing the custom stamp.</summary>
        internal Task StartCustomStampInteraction(CustomStampDataModel customStamp, bool showAnnotationToolbar)
        {
            this.SelectedCustomStamp = customStamp;
            this.SelectedStampType = null;
            return this.StartStampInteraction(showAnnotationToolbar);
        }

        private Task StartStampInteraction(bool showAnnotationToolbar)
        {
            this.ShowAnnotationToolbarWhilePlacing = showAnnotationToolbar;
            this.PdfViewer.AnnotationMode = AnnotationMode.Stamp;
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// What the toolbars' items start on the viewer: the touches of a dragged item, and the sticky
    /// note tools.
    /// </summary>
    internal partial class ToolbarModule
    {
        private readonly Dictionary<long, Point> touches = new Dictionary<long, Point>();

        private readonly CalvaRo pdfViewer;

        internal ToolbarModule(CalvaRo pdfViewer)
        {
            this.pdfViewer = pdfViewer;
            this.StickyNoteAnnotationModule = new StickyNoteAnnotationModule(pdfViewer);
        }

        internal StickyNoteAnnotationModule StickyNoteAnnotationModule { get; }

        /// <summary>The pointers that move on an item, where they are.</summary>
        internal IReadOnlyDictionary<long, Point> Touches => this.touches;

        /// <summary>Keeps a pointer that moves, at its place, and drops it when it is released or cancelled.</summary>
        internal void AddOrRemoveTouch(Syncfusion.Maui.Core.Internals.PointerEventArgs args)
        {
            if (args.Action == PointerActions.Pressed || args.Action == PointerActions.Moved)
            {
                this.touches[args.PointerId] = args.TouchPoint;
            }
            else
            {
                this.touches.Remove(args.PointerId);
            }
        }
    }

    /// <summary>
    /// The sticky note tools: an icon item starts placing notes with that icon; the close item
    /// ends it.
    /// </summary>
    internal class StickyNoteAnnotationModule
    {
        private readonly CalvaRo pdfViewer;

        internal StickyNoteAnnotationModule(CalvaRo pdfViewer)
        {
            this.pdfViewer = pdfViewer;
        }

        internal void PerformItemClickAction(string name)
        {
            this.pdfViewer.pdfViewerBase.CurrentSelectedIcon = name;
            this.pdfViewer.AnnotationMode = AnnotationMode.StickyNote;
        }

        internal void PerformSecondaryItemClickAction(string name)
        {
            if (name == "Close")
            {
                this.pdfViewer.AnnotationMode = AnnotationMode.None;
            }
        }
    }

    /// <summary>
    /// The look of the annotation toolbar's items.
    /// </summary>
    internal class AnnotationToolbarSettings
    {
        internal Style? AnnotationToolbarStyle { get; set; }
    }
}
