// The members of EditorAction (an undo step) that the image layouts use and the first commit
// defines nowhere.
namespace Syncfusion.Maui.ImageEditor
{
    internal partial class EditorAction
    {
        internal ActionState ActionState { get; set; }

        /// <summary>Gets or sets the image on the other side of the step (before it, while it can be undone).</summary>
        internal ImageSource? Source { get; set; }

        internal ImageFlipDirection FlipDirection { get; set; }

        internal int Id { get; set; }

        internal bool IsCrop { get; set; }

        internal bool IsCropApplied { get; set; }

        internal bool IsEffectApplied { get; set; }

        internal bool IsFlipApplied { get; set; }

        internal bool IsMirrorApplied { get; set; }

        internal bool IsRotateApplied { get; set; }

        internal double? AspectRatio { get; set; }

        internal Rect Rect { get; set; }

        internal Rect ViewRect { get; set; }

        internal Point StartPoint { get; set; }

        internal Point EndPoint { get; set; }

        internal double BlurValue { get; set; }

        internal double BrightnessValue { get; set; }

        internal double ContrastValue { get; set; }

        internal double HueValue { get; set; }

        internal double SaturationValue { get; set; }

        /// <summary>Gets or sets the bytes of the image the step was taken on.</summary>
        internal byte[]? ImageSource { get; set; }

        /// <summary>Gets or sets the bytes of the image the step's effect made.</summary>
        internal byte[] ImageEffectSource { get; set; } = [];
    }
}
