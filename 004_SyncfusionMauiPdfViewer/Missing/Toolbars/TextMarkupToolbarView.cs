using System.Linq;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class TextMarkupToolbarView
    {
        private HighlightToolbarItem? highlightToolbarItem;

        private UnderlineToolbarItem? underlineToolbarItem;

        private StrikeThroughToolbarItem? strikeThroughToolbarItem;

        private SquiggleToolbarItem? squiggleToolbarItem;

        /// <summary>The highlight tool of the fixed strip.</summary>
        private HighlightToolbarItem HighlightToolbarItem => this.highlightToolbarItem ??= this.Tool<HighlightToolbarItem>();

        /// <summary>The underline tool of the fixed strip.</summary>
        private UnderlineToolbarItem UnderlineToolbarItem => this.underlineToolbarItem ??= this.Tool<UnderlineToolbarItem>();

        /// <summary>The strikethrough tool of the fixed strip.</summary>
        private StrikeThroughToolbarItem StrikeThroughToolbarItem => this.strikeThroughToolbarItem ??= this.Tool<StrikeThroughToolbarItem>();

        /// <summary>The squiggly tool of the fixed strip.</summary>
        private SquiggleToolbarItem SquiggleToolbarItem => this.squiggleToolbarItem ??= this.Tool<SquiggleToolbarItem>();

        private T Tool<T>() where T : TextMarkupToolbarItem => this.FixedToolbar.Items.OfType<T>().First();
    }
}
