// The layout of the editor's toolbars and the option views of their items (crop, effect and
// annotation options), as the toolbar files use them.
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>Lays the editor's toolbar views out; an update lays them out again.</summary>
    internal class ToolbarLayout : ImageEditorLayoutBase
    {
        internal void UpdateLayout() => ((IView)this).InvalidateMeasure();
    }

    /// <summary>The view of a toolbar item that shows an option by its icon.</summary>
    internal class ImageEditorOptionView : Label
    {
        internal Color? IconColor
        {
            get => this.TextColor;
            set => this.TextColor = value;
        }
    }

    internal class ImageEditorCropOption : ImageEditorOptionView
    {
    }

    internal class ImageEditorEffectOption : ImageEditorOptionView
    {
    }

    internal class ImageEditorAnnotationOption : ImageEditorOptionView
    {
    }
}
