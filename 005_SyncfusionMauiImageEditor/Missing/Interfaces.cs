// The image editor's own interfaces that src/ uses and the first commit defines nowhere: the
// editor as its layouts see it (IImageEditor, implemented by SfImageEditor), the actions its
// layout takes (IToolbarActions, implemented by ImageEditLayout), and the annotation views.
using System.ComponentModel;
using UIKit;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>The editor as its layouts and helpers see it.</summary>
    internal interface IImageEditor
    {
        void RaiseImageSaved(ImageSavedEventArgs eventArgs);

        void RaiseImageLoaded();

        /// <summary>Raises AnnotationSelected, or AnnotationUnselected, with the annotation's settings.</summary>
        void RaiseAnnotationSelection(ImageEditorAnnotationSettings annotationSettings, bool isSelected);

        void InvokeImageSaving(ImageSavingEventArgs eventArgs);

        void InvokeToolbarItemSelected(string name, ImageEditorToolbarItem? toolbarItem = null);

        void RaiseImageEditorPickingEvent(CancelEventArgs eventArgs);

        void ShowTooltip(string toolbarItem, Rect targetRect, TooltipPosition position);

        void HideTooltip();

        void InvalidateMeasure();

        void Refresh();

        void UpdateViewBox();

        void UpdateImageSource(ImageSource source);

        void SetKeyboardFocus(bool isFocus);

        void UpdateZoomLevel(double zoomLevel);

        void SetUndoRedo(bool canUndo, bool canRedo);

        /// <summary>Marks the edits as saved.</summary>
        void SaveSettings();

        Size DesiredSize { get; }

        /// <summary>The image loaded into the editor.</summary>
        ImageSource? Source { get; }

        /// <summary>The edited image: what the editor shows and saves.</summary>
        ImageSource? ImageSource { get; set; }

        /// <summary>The encoded bytes of the edited image.</summary>
        byte[]? ImageBytes { get; set; }

        ImageFileType? ImageFileType { get; }

        Func<Task<ImageSource>>? GetPickerFile { get; }

        ImageBounds ImageBounds { get; set; }

        ImageEdit ImageEdit { get; }

        ActionsCache ActionsCache { get; }

        double ImageZoomFactor { get; }

        Aspect ViewMode { get; }

        bool ShowGridLines { get; }

        bool ShowLines { get; }

        bool IsAnnotationSelected { get; }

        bool IsSave { get; set; }

        bool IsModified { get; set; }

        bool IsLassoEnabled { get; }

        bool IsFreehandDrawing { get; }

        string? CropAspectRatio { get; set; }

        bool IsCircularCrop { get; set; }

        Rect ImageCropRect { get; set; }

        Point? ImageCropRatio { get; set; }

        ImageCropType? ImageCropType { get; set; }

        /// <summary>Transforms waiting to be applied to the edited image's pixels.</summary>
        double FlipX { get; }

        double FlipY { get; }

        double Angle { get; }

        void PickImageRect(Rect rect);

        void CropSelectionChanged();

        void ClearEditing();

        Task RotateScale();

        ImageSource GetStreamSource(Stream stream);

        void SaveAsEditedSource(Stream stream, ImageFileType fileType);

        Task<Stream> SaveAsEditedSource(ImageSource source, ImageFileType fileType, Rect cropRect, double flip, double angle, bool withAnnotations, Size? imageSize, Stream? stream, string? fileName);

        void ApplyImageEffect(ImageEffect effect, double value, ImageFileType fileType);

        void UpdateSource(ImageSource source, double width, double height, double frameWidth, double frameHeight, double angle, double flip, bool isSourceReset);

        void UpdateSourceSize(Size size);
    }

    /// <summary>What the editor's layout does for the editor, its toolbars and its image layout.</summary>
    internal interface IToolbarActions
    {
        ImageSource? Source { get; }

        ImageFileType ImageFileType { get; }

        ICollection<string> ContainsItems { get; }

        double CurrentCropRatio { set; }

        int Brightness { get; }

        bool IsLassoEnabled { set; }

        void InitializeToolbars();

        void AddToolbar();

        Task LoadImageAsync(ImageSource? source);

        void ZoomTo(double zoomFactor);

        void EnableOrDisableZoom(bool isEnabled);

        void SetMaximumZoomLevel(double maximumZoomLevel);

        void FlipImage(ImageFlipDirection? direction);

        void RotateImage();

        void Undo();

        void Redo();

        void HasUndo(bool hasUndo);

        void HasRedo(bool hasRedo);

        void StartEffect();

        void Serialize(Stream stream);

        void Deserialize(Stream stream);

        void Reset(bool isSourceReset);

        void ShowImagePicker();

        void AddShape(AnnotationShape shapeType, ImageEditorShapeSettings shapeSettings);

        void AddCustomView(View customView, ImageEditorAnnotationSettings annotationSettings);

        void AddText(string text, ImageEditorTextSettings textSettings);

        void ClearAnnotations();

        void DeleteAnnotaion();

        void ClearSelection();

        void SelectAnnotation(object annotationID);

        void UpdateZIndex(bool isForward, bool isOneStep);

        void UpdateShapeSettings(IAnnotationView selectedShape, ImageEditorAnnotationSettings annotationSettings);

        void Crop(ImageCropType? cropType, Rect? cropRect, Point? cropRatio, bool isEllipse);

        void SaveEdit();

        void CancelEdit();

        void PushUndoStack(EditorAction editorAction, bool fromRedo);

        void ApplyEffect(ImageEffect editorEffects, double? value);

        void UpdateImageSizeChange();

        void ShowSavePopup();

        void InvalidateImageLayout();

        bool AreUnsavedEdits();

        bool AreUnsavedDrawnAnnotations();

        (ImageSource Image, ImageFileType FileType) GetImageSource();

        void LoadAnnotationFromTree(List<AnnotationDetails>? annotations);

        void ChangeAnnotationSelectionVisiblity(bool isVisible);

        void UpdateImageEditorBackground();
    }

    /// <summary>An annotation on the image: a shape, a text or a custom view.</summary>
    internal interface IAnnotationView
    {
        AnnotationShape AnnotationShape { get; }

        object AnnotationId { get; }

        void EnableEditing(bool isEnable, bool isAdd, bool canInvalidate, bool isSaveEdit);

        void OnDoubleTap();

        void PushRemoveUndoAction();

        void RaiseAnnotationSelectedEvents(bool isSelection);

        void TransformView(double rotation, ImageFlipDirection? flipDirection);

        void UpdateAnnotationSettingsChange(string propertyName, object value);

        /// <summary>Gets where the annotation lies in its layout.</summary>
        Rect AnnotationBounds { get; }

        /// <summary>A record of the annotation as it is now, for an undo step or to write it out.</summary>
        AnnotationCache CreateAnnotationCache(AnnotationCacheAction cacheAction);
    }

    /// <summary>An annotation view that shows its selection with the settings it is given.</summary>
    internal interface ISelectionView
    {
        void UpdateSelectionSettings(ImageEditorAnnotationSettings annotationSettings);
    }

    /// <summary>An edit in progress that takes the keyboard (text being typed).</summary>
    internal interface ITextState
    {
    }

    /// <summary>An item of a toolbar: an item or a group of items.</summary>
    public interface IImageEditorToolbarItem
    {
    }

    /// <summary>The handler of an image view: its platform view and the image it shows.</summary>
    internal interface IImageViewHandler
    {
        UIImageView? PlatformView { get; }

        UIImage? GetImage();
    }
}
