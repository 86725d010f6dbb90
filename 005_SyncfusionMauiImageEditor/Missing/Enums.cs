// The image editor's own enums that src/ uses and the first commit defines nowhere.
namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>Directions an image is mirrored in.</summary>
    public enum ImageFlipDirection
    {
        None,
        Horizontal,
        Vertical,
        Both,
    }

    /// <summary>The shapes of the crop frame.</summary>
    [Flags]
    public enum ImageCropType
    {
        /// <summary>A frame of any ratio.</summary>
        Free = 0x01,

        /// <summary>A frame of the image's own ratio.</summary>
        Rectangle = 0x02,

        /// <summary>A frame of a ratio given with the crop.</summary>
        Custom = 0x04,
    }

    /// <summary>The formats an image is read and saved in.</summary>
    public enum ImageFileType
    {
        Jpeg,
        Png,
        Pdf,
        Gif,
        Heic,
    }

    /// <summary>The colour effects and filters an image takes.</summary>
    [Flags]
    public enum ImageEffect
    {
        Brightness = 0x01,
        Contrast = 0x02,
        Saturation = 0x04,
        Hue = 0x08,
        WarmthFilter = 0x10,
        CoolFilter = 0x20,
        BlackAndWhite = 0x40,
        Vintage = 0x80,
        Polaroid = 0x100,
        Blur = 0x200,
    }

    public enum ToolbarOrientation
    {
        Horizontal,
        Vertical,
    }

    public enum ToolbarPosition
    {
        Top,
        Bottom,
        Left,
        Right,
    }

    public enum ToolbarGroupItemAlignment
    {
        Start,
        Center,
        End,
    }

    internal enum ImageEditorToolbarAlignmentOption
    {
        Auto,
        SpaceBetween,
        None,
    }

    internal enum StackOrderPosition
    {
        Front,
        Back,
        Forward,
        Backward,
    }

    internal enum FooterToolbarDictionary
    {
        Done,
    }

    internal enum TooltipPosition
    {
        Top,
        Bottom,
    }

    /// <summary>The edit in progress.</summary>
    internal enum ToolbarAction
    {
        Crop,
        Rotate,
    }

    /// <summary>What an undo step did.</summary>
    internal enum ActionState
    {
        Crop,
        Flip,
        Rotate,
        Effect,
        Annotations,
    }

    internal enum CurrentEditMode
    {
        NormalEdit,
    }

    internal enum CurrentToolbar
    {
        NormalEdit,
    }
}
