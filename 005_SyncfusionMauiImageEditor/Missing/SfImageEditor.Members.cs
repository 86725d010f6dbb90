// The members of SfImageEditor that SfImageEditor.cs uses and the first commit defines nowhere:
// its constructor, the renderer, the save fields and helpers, and the editor as its layouts see it
// (IImageEditor). The edited image is kept as encoded bytes; ImageHelper does the pixel work.
using System.ComponentModel;
using Microsoft.Maui.ApplicationModel;

namespace Syncfusion.Maui.ImageEditor
{
    public partial class SfImageEditor
    {
        private string fileName;

        private string filePath;

        private ImageFileType? fileType;

        private bool roundtripSupported;

        private bool canSaveDocument;

        private Stream finalImageStream;

        private ImageCropType currentCropType;

        private readonly ActionsCache actionsCache = new ActionsCache();

        private readonly ImageEdit imageEdit = new ImageEdit();

        private ImageBounds imageBounds = new ImageBounds();

        private ImageSource? editedSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfImageEditor"/> class.
        /// </summary>
        public SfImageEditor()
        {
            this.InitializeImageEditor();
        }

        /// <summary>
        /// Gets or sets the renderer that holds the editor's layout and forwards its edits to it.
        /// </summary>
        internal ImageEditorRenderer Renderer { get; set; }

        /// <summary>
        /// Renderer must be set before this runs.
        /// </summary>
        private IToolbarActions InitializeToolbarActions() => this.Renderer.ImageActions;

        private void ExpandImageEditorToolbar() => ((IView)this).InvalidateMeasure();

        private CancelEventArgs OnSavePickerOpening(EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            this.SavePickerOpening?.Invoke(this, args);
            return args;
        }

        private ImageSavingEventArgs OnImageSaving()
        {
            // Rewound so ImageSaving handlers read the whole image from its start.
            this.finalImageStream.Position = 0;
            // With no file type chosen, the save is reported as Jpeg.
            ImageSavingEventArgs args = new ImageSavingEventArgs(this.fileType ?? ImageFileType.Jpeg, this.filePath, this.fileName) { ImageStream = this.finalImageStream };
            ((IImageEditor)this).InvokeImageSaving(args);
            return args;
        }

        private void OnImageSaved()
        {
            ((IImageEditor)this).SaveSettings();
            ImageHelper.RaiseImageSavedEvent(this.filePath, this);
        }

        private void SaveAsImage(string path, ImageFileType fileType)
        {
            // Rewound so the whole image is copied, whatever read it before.
            this.finalImageStream.Position = 0;
            // File.Create replaces an existing file at the path.
            using (FileStream file = File.Create(path))
            {
                this.finalImageStream.CopyTo(file);
            }

            // The path is recorded only after the copy succeeds; OnImageSaved reports it.
            this.filePath = path;
        }

        private void SaveAsPdf(string path) => this.SaveAsImage(path, ImageFileType.Pdf);

        private static ImageFileType? GetImageFileType(string extension) => Core.Internals.ImageSaveHelper.GetFileFormat(extension);

        private void OnRequestedThemeChanged(object sender, AppThemeChangedEventArgs e) => this.SetDynamicResources();

        private void UpdateBindingContext(BindableObject bindable)
        {
            // A null bindable is skipped.
            if (bindable != null)
            {
                SetInheritedBindingContext(bindable, this.BindingContext);
            }
        }

        #region IImageEditor

        void IImageEditor.InvokeImageSaving(ImageSavingEventArgs eventArgs) => this.ImageSaving?.Invoke(this, eventArgs);

        void IImageEditor.RaiseAnnotationSelection(ImageEditorAnnotationSettings annotationSettings, bool isSelected)
        {
            if (isSelected)
            {
                this.AnnotationSelected?.Invoke(this, new AnnotationSelectedEventArgs() { AnnotationSettings = annotationSettings });
            }
            else
            {
                this.AnnotationUnselected?.Invoke(this, new AnnotationUnselectedEventArgs() { AnnotationSettings = annotationSettings });
            }
        }

        void IImageEditor.RaiseImageEditorPickingEvent(CancelEventArgs eventArgs) => this.BrowseImage?.Invoke(this, eventArgs);

        /// <summary>Raises ToolbarItemSelected for the item given, else the first of the name; unless a handler cancels it, the item runs.</summary>
        void IImageEditor.InvokeToolbarItemSelected(string name, ImageEditorToolbarItem? toolbarItem)
        {
            // Depth first: each item comes before the items of its sub-toolbars. Footer items are
            // searched last, and the first name match wins.
            IEnumerable<ImageEditorToolbarItem> Items(IEnumerable<ImageEditorToolbar>? toolbars) =>
                toolbars?.SelectMany(toolbar => toolbar.GetToolbarItems()).SelectMany(item => Items(item.SubToolbars).Prepend(item)) ?? [];
            ImageEditorToolbarItem? item = toolbarItem ?? Items(this.Toolbars).Concat(this.ToolbarSettings.FooterToolbarItems).FirstOrDefault(named => named.Name == name);
            // Handlers are raised even when no item matches. The action runs only for a found item
            // that no handler cancelled.
            ToolbarItemSelectedEventArgs args = new ToolbarItemSelectedEventArgs() { ToolbarItem = item! };
            this.ToolbarItemSelected?.Invoke(this, args);
            if (!args.Cancel && item != null)
            {
                this.Renderer.Layout.RunToolbarAction(item);
            }
        }

        void IImageEditor.Refresh() => this.InvalidateDrawable();

        void IImageEditor.UpdateViewBox()
        {
            this.Renderer.Layout.UpdateToolbars();
            ((IView)this).InvalidateMeasure();
        }

        void IImageEditor.SetUndoRedo(bool canUndo, bool canRedo)
        {
            // Only top-level items are checked; items in sub-toolbars keep their state.
            foreach (ImageEditorToolbarItem item in this.Toolbars?.SelectMany(toolbar => toolbar.GetToolbarItems()) ?? [])
            {
                if (item.Name == "Undo" || item.Name == "Redo")
                {
                    item.IsEnabled = item.Name == "Undo" ? canUndo : canRedo;
                }
            }
        }

        void IImageEditor.SaveSettings()
        {
            this.Renderer.Layout.HasUnsavedEdits = false;
            this.Renderer.Layout.HasUnsavedDrawnAnnotations = false;
        }

        ImageSource? IImageEditor.ImageSource
        {
            get => this.editedSource;
            set
            {
                this.editedSource = value;
                ((IImageEditor)this).ImageBytes = ImageHelper.GetImageBytes(value);
            }
        }

        byte[]? IImageEditor.ImageBytes { get; set; }

        ImageFileType? IImageEditor.ImageFileType => this.imageEdit.FileType;

        /// <summary>Gets the picker the browse action asks for an image: the device's file picker.</summary>
        Func<Task<ImageSource>>? IImageEditor.GetPickerFile => async () =>
        {
            FileResult? file = await FilePicker.Default.PickAsync(new PickOptions() { PickerTitle = "Image" });
            // A cancelled pick yields null, despite the non-null type.
            return file == null ? null! : ImageSource.FromFile(file.FullPath);
        };

        ImageBounds IImageEditor.ImageBounds
        {
            get => this.imageBounds;
            // A null is replaced with fresh bounds, so readers never see null.
            set => this.imageBounds = value ?? new ImageBounds();
        }

        ImageEdit IImageEditor.ImageEdit => this.imageEdit;

        ActionsCache IImageEditor.ActionsCache => this.actionsCache;

        double IImageEditor.ImageZoomFactor => (double)this.GetValue(ZoomLevelProperty);

        Aspect IImageEditor.ViewMode => Aspect.AspectFit;

        bool IImageEditor.ShowGridLines => true;

        bool IImageEditor.ShowLines => false;

        bool IImageEditor.IsAnnotationSelected => this.Renderer.Layout.SelectedAnnotation != null;

        bool IImageEditor.IsSave { get; set; }

        bool IImageEditor.IsModified { get; set; }

        bool IImageEditor.IsLassoEnabled => false;

        bool IImageEditor.IsFreehandDrawing => false;

        string? IImageEditor.CropAspectRatio { get; set; }

        bool IImageEditor.IsCircularCrop { get; set; }

        Rect IImageEditor.ImageCropRect { get; set; }

        Point? IImageEditor.ImageCropRatio { get; set; }

        ImageCropType? IImageEditor.ImageCropType { get; set; }

        /// <summary>
        /// FlipX and FlipY are 1/0 flags, not scales; Both sets each to 1.
        /// </summary>
        double IImageEditor.FlipX => this.imageBounds.FlipDirection is ImageFlipDirection.Horizontal or ImageFlipDirection.Both ? 1 : 0;

        double IImageEditor.FlipY => this.imageBounds.FlipDirection is ImageFlipDirection.Vertical or ImageFlipDirection.Both ? 1 : 0;

        double IImageEditor.Angle => this.actionsCache.RotateActionCache;

        void IImageEditor.PickImageRect(Rect rect) => ((IImageEditor)this).ImageCropRect = rect;

        void IImageEditor.CropSelectionChanged() => this.InvalidateDrawable();

        void IImageEditor.ClearEditing()
        {
            IImageEditor editor = this;
            editor.IsCircularCrop = false;
            editor.ImageCropRatio = null;
            editor.ImageCropType = null;
            editor.CropAspectRatio = null;
        }

        Task IImageEditor.RotateScale() => Task.CompletedTask;

        ImageSource IImageEditor.GetStreamSource(Stream stream) => ImageHelper.FromBytes(stream.ConvertStreamToByteArray());

        void IImageEditor.SaveAsEditedSource(Stream stream, ImageFileType fileType)
        {
            using Stream edited = ((IImageEditor)this).SaveAsEditedSource(this.editedSource!, fileType, Rect.Zero, 0, 0, false, null, null, null).Result;
            edited.CopyTo(stream);
        }

        Task<Stream> IImageEditor.SaveAsEditedSource(ImageSource source, ImageFileType fileType, Rect cropRect, double flip, double angle, bool withAnnotations, Size? imageSize, Stream? stream, string? fileName)
        {
            IImageEditor editor = this;
            byte[] image = ImageHelper.GetImageBytes(source)!;
            // Rotation and flip come before cropping, so cropRect is in the coordinates of the
            // transformed image. A flip above 0 applies the stored flip direction.
            image = ImageHelper.Transform(image, angle, flip > 0 ? this.imageBounds.FlipDirection : ImageFlipDirection.None);
            // An empty rect, such as Rect.Zero, skips cropping.
            if (!cropRect.IsEmpty)
            {
                image = ImageHelper.Crop(image, cropRect, editor.IsCircularCrop);
            }

            IEnumerable<View> annotations = withAnnotations ? this.Renderer.Layout.AnnotationViews : [];
            // A caller's stream is written into and returned; otherwise a new MemoryStream is
            // used.
            stream ??= new MemoryStream();
            // IsSave is true only while encoding; finally resets it even when Encode throws.
            editor.IsSave = true;
            try
            {
                ImageHelper.Encode(image, fileType, imageSize, annotations, this.Renderer.Layout.AnnotationArea, stream);
            }
            finally
            {
                editor.IsSave = false;
            }

            stream.Position = 0;
            return Task.FromResult(stream);
        }

        void IImageEditor.ApplyImageEffect(ImageEffect effect, double value, ImageFileType fileType)
        {
            // Captured before the layout's source changes, so the undo entry holds the image as it
            // was before the effect.
            ImageSource previous = this.editedSource!;
            this.imageEdit.CurrentEffect = effect;
            // The effect is applied to ImageBytes, the bytes of the last ImageSource set.
            this.Renderer.Layout.EditedSource = ImageHelper.FromBytes(ImageHelper.ApplyEffect(((IImageEditor)this).ImageBytes!, effect, value));
            ((IToolbarActions)this.Renderer.Layout).PushUndoStack(new EditorAction() { ActionState = ActionState.Effect, Source = previous }, false);
        }

        void IImageEditor.UpdateSource(ImageSource source, double width, double height, double frameWidth, double frameHeight, double angle, double flip, bool isSourceReset)
        {
            this.Renderer.Layout.EditedSource = source;
            // Bounds are replaced whole. The flip direction is kept only when flip is above 0,
            // else it resets to None.
            this.imageBounds = new ImageBounds() { Width = width, Height = height, FlipDirection = flip > 0 ? this.imageBounds.FlipDirection : ImageFlipDirection.None };
            this.actionsCache.RotateActionCache = angle;
            // The layout is reset only when the whole source was reset.
            if (isSourceReset)
            {
                ((IToolbarActions)this.Renderer.Layout).Reset(true);
            }
        }

        void IImageEditor.UpdateSourceSize(Size size)
        {
            // Updated in place, so the flip direction is kept.
            this.imageBounds.Width = size.Width;
            this.imageBounds.Height = size.Height;
        }

        #endregion
    }
}
