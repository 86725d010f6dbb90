// The members of ImageEditLayout that its first-commit file and the editor use and the first
// commit defines nowhere: loading the image, the edited source, the undo steps it records, the
// crop and scroll handlers, and the actions of IToolbarActions it did not yet hold.
using System.ComponentModel;
using Microsoft.Maui.Storage;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    internal partial class ImageEditLayout
    {
        /// <summary>The image the last change of the edited source replaced.</summary>
        private ImageSource? replacedSource;

        /// <summary>The views of the editor's toolbars.</summary>
        private ToolbarLayout? toolbarLayout;

        /// <summary>The names of the toolbars this layout has filled with its own items.</summary>
        private readonly HashSet<string> filledToolbars = new HashSet<string>();

        /// <summary>
        /// Gets or sets the edited image the image layout shows; setting it keeps the image it replaces
        /// for the undo step of the edit.
        /// </summary>
        internal ImageSource? EditedSource
        {
            get => this.imageLayout?.EditedSource ?? this.imageEditorInfo!.ImageSource;
            set
            {
                this.replacedSource = this.EditedSource;
                if (this.imageLayout != null)
                {
                    this.imageLayout.EditedSource = value;
                }
                else
                {
                    this.imageEditorInfo!.ImageSource = value;
                }
            }
        }

        /// <summary>Gets a value indicating whether the image layout has been made.</summary>
        internal bool HasImageLayout => this.imageLayout != null;

        /// <summary>Gets the colour of the scroll view's thumbs.</summary>
        public Color ScrollThumbColor { get; } = Colors.Gray;

        internal IAnnotationView? SelectedAnnotation => this.imageLayout?.SelectedAnnotation;

        internal IEnumerable<View> AnnotationViews => this.imageLayout?.AnnotationViews ?? [];

        internal Rect AnnotationArea => this.imageLayout?.AnnotationArea ?? Rect.Zero;

        internal bool AreAnnotationsAdded => this.AnnotationViews.Any();

        /// <summary>Gets the edit in progress: a text being typed, or null.</summary>
        internal object? CurrentState => this.imageLayout?.SelectedAnnotation as ITextState;

        /// <summary>Gets the references the annotations make to views of the app.</summary>
        internal List<View> CollectionReferences => this.imageLayout?.CustomViews ?? [];

        private Core.Internals.ScrollViewCore scrollViewCore => this.scrollView.ScrollViewCore;

        internal List<AnnotationDetails> GetAnnotationDetails() => this.imageLayout?.GetAnnotationDetails() ?? [];

        /// <summary>Records an edit of the image as an undo step.</summary>
        internal void PushUndoStack(ActionState state, double rotation = 0, ImageFlipDirection? flipDirection = null)
        {
            EditorAction action = new EditorAction() { ActionState = state, Rotation = rotation, FlipDirection = flipDirection ?? ImageFlipDirection.None };
            if (state is ActionState.Crop or ActionState.Effect)
            {
                action.Source = this.replacedSource;
            }

            ((IToolbarActions)this).PushUndoStack(action, false);
        }

        private void PushRedoStack(EditorAction undo)
        {
            this.redoStack.Push(undo);
            this.EnableUndoRedo();
        }

        private void SetEditedSource(FileResult result) => this.imageEditorInfo!.UpdateImageSource(ImageSource.FromFile(result.FullPath));

        private async Task<string> GetImageStreamSource(StreamImageSource source)
        {
            string path = Path.Combine(FileSystem.CacheDirectory, $"picked-{Guid.NewGuid():N}");
            using (Stream stream = await source.Stream(CancellationToken.None))
            using (FileStream file = File.Create(path))
            {
                await stream.CopyToAsync(file);
            }

            return path;
        }

        private void CroppingPanel_Removing(object? sender, EventArgs e) => this.currentAction = null;

        private void ScrollView_ScrolledEvent(object? sender, Microsoft.Maui.Controls.ScrolledEventArgs e) => this.cropingPanel?.UpdateSize(this.imageLayout.ImageFrame);

        #region IToolbarActions

        ICollection<string> IToolbarActions.ContainsItems => this.filledToolbars;

        double IToolbarActions.CurrentCropRatio
        {
            set => this.imageEditorInfo!.CropAspectRatio = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        int IToolbarActions.Brightness => (int)Math.Round(this.imageEditorInfo!.ImageEdit.BrightnessValue);

        bool IToolbarActions.IsLassoEnabled
        {
            set
            {
                if (this.imageLayout != null)
                {
                    this.imageLayout.IsLassoEnabled = value;
                }
            }
        }

        void IToolbarActions.InitializeToolbars()
        {
            this.toolbarLayout ??= new ToolbarLayout((SfImageEditor)this.imageEditorInfo!);
            if (!this.Children.Contains(this.toolbarLayout))
            {
                this.Children.Add(this.toolbarLayout);
            }
        }

        /// <summary>
        /// Fills the editor's header and footer toolbars with the items of the editor's actions, as
        /// its toolbar settings name them: browse, undo, redo, reset and save on the header; crop
        /// (with the crop types), rotate, flip, effects (with a strength and the effects) and shapes
        /// (with the shapes and text) on the footer; done and cancel as footer items.
        /// </summary>
        void IToolbarActions.AddToolbar()
        {
            SfImageEditor editor = (SfImageEditor)this.imageEditorInfo!;
            ImageEditorToolbarSettings settings = editor.ToolbarSettings;
            ImageEditorToolbarItem Item(string name, bool isEnabled = true) => new ImageEditorToolbarItem() { Name = name, Text = name, IsVisible = true, IsEnabled = isEnabled };
            ImageEditorToolbar SubToolbar(string name, IEnumerable<ImageEditorToolbarItem> items) => new ImageEditorToolbar() { Name = name, ToolbarItems = [.. items] };
            IEnumerable<string> Flags<T>(T flags) where T : struct, Enum => Enum.GetValues<T>().Where(value => flags.HasFlag(value)).Select(value => value.ToString());

            ImageEditorToolbar header = editor.Toolbars.First(toolbar => toolbar.Name == "ToolbarHeader");
            header.Position = ToolbarPosition.Top;
            header.IsVisible = true;
            header.ToolbarItems = [Item("Browse"), Item("Undo", false), Item("Redo", false), Item("Reset"), Item("Save")];

            ImageEditorToolbarItem crop = Item("Crop"), effects = Item("Effects"), shapes = Item("Shapes");
            crop.SubToolbars = [SubToolbar("CropTypes", Flags(settings.CropTypes).Select(type => Item(type)))];
            ImageEditorToolbarItem strength = Item("EffectValue");
            strength.View = new Slider(-100, 100, 0) { WidthRequest = 120 };
            effects.SubToolbars = [SubToolbar("EffectTypes", Flags(settings.EffectTypes).Select(effect => Item(effect)).Prepend(strength))];
            shapes.SubToolbars = [SubToolbar("Shapes", Flags(settings.Shapes).Select(shape => Item(shape)))];
            ImageEditorToolbar footer = editor.Toolbars.First(toolbar => toolbar.Name == "FooterToolbar");
            footer.IsVisible = true;
            footer.ToolbarItems = [crop, Item("Rotate"), Item("FlipHorizontal"), Item("FlipVertical"), effects, shapes];

            settings.FooterToolbarItems.Clear();
            settings.FooterToolbarItems.AddRange([Item("Done"), Item("Cancel")]);
            this.filledToolbars.UnionWith(["ToolbarHeader", "FooterToolbar"]);
            this.toolbarLayout?.UpdateToolbars();
        }

        /// <summary>Shows the toolbars again after the editor's toolbars or their settings changed.</summary>
        internal void UpdateToolbars() => this.toolbarLayout?.UpdateToolbars();

        /// <summary>
        /// Runs a toolbar item by its name: the editor's actions, a crop type of the crop item's sub
        /// toolbar, an effect (at the strength item's value), or a shape (a text for Text).
        /// </summary>
        internal void RunToolbarAction(ImageEditorToolbarItem item)
        {
            SfImageEditor editor = (SfImageEditor)this.imageEditorInfo!;
            bool IsIn(string parent) => editor.Toolbars?.SelectMany(toolbar => toolbar.GetToolbarItems()).Any(parentItem => parentItem.Name == parent && parentItem.SubToolbars?.Any(sub => sub.GetToolbarItems().Contains(item)) == true) == true;
            switch (item.Name)
            {
                case "Browse":
                    ((IToolbarActions)this).ShowImagePicker();
                    break;
                case "Undo":
                    editor.Undo();
                    break;
                case "Redo":
                    editor.Redo();
                    break;
                case "Reset":
                    editor.Reset();
                    break;
                case "Save":
                    this.SaveFromToolbar();
                    break;
                case "Crop":
                    editor.Crop();
                    break;
                case "Done":
                    editor.SaveEdits();
                    break;
                case "Cancel":
                    editor.CancelEdits();
                    break;
                case "Rotate":
                    editor.Rotate();
                    break;
                case "FlipHorizontal":
                    editor.Flip(ImageFlipDirection.Horizontal);
                    break;
                case "FlipVertical":
                    editor.Flip(ImageFlipDirection.Vertical);
                    break;
                case "Text":
                    editor.AddText();
                    break;
                case string name when IsIn("Crop") && Enum.TryParse(name, out ImageCropType cropType):
                    editor.Crop(cropType);
                    break;
                case string name when Enum.IsDefined(typeof(ImageEffect), name):
                    double strength = (editor.Toolbars?.SelectMany(toolbar => toolbar.GetToolbarItems().Concat(toolbar.GetToolbarItems().SelectMany(parent => parent.SubToolbars ?? []).SelectMany(sub => sub.GetToolbarItems())))
                        .FirstOrDefault(option => option.Name == "EffectValue")?.View as Slider)?.Value ?? 0;
                    editor.ImageEffect(Enum.Parse<ImageEffect>(name), strength);
                    break;
                case string name when Enum.IsDefined(typeof(AnnotationShape), name):
                    editor.AddShape(Enum.Parse<AnnotationShape>(name));
                    break;
            }
        }

        /// <summary>Saves the edited image as the device saves it: to the app's cache, or to a folder picked for a PNG.</summary>
        private void SaveFromToolbar()
        {
            ImageFileType fileType = ((IToolbarActions)this).ImageFileType is ImageFileType.Jpeg ? ImageFileType.Jpeg : ImageFileType.Png;
            Stream stream = this.imageEditorInfo!.SaveAsEditedSource(this.imageEditorInfo.ImageSource!, fileType, Rect.Zero, 0, 0, true, null, null, null).Result;
            UIKit.UIImage image = UIKit.UIImage.LoadFromData(Foundation.NSData.FromArray(stream.ConvertStreamToByteArray()))!;
            stream.Position = 0;
            NativeHelper.SaveImage(image, stream, this.imageEditorInfo, fileType, null, $"ImageEditor.{fileType.ToString().ToLowerInvariant()}", this, null);
        }

        Task IToolbarActions.LoadImageAsync(ImageSource? source)
        {
            IImageEditor editor = this.imageEditorInfo!;
            byte[]? bytes = ImageHelper.GetImageBytes(source);
            editor.ImageEdit.FileType = bytes == null ? null : ImageHelper.GetFileType(bytes);
            editor.ImageSource = source;
            this.HasUnsavedEdits = false;
            this.HasUnsavedDrawnAnnotations = false;
            if (this.imageLayout != null)
            {
                ((IToolbarActions)this).Reset(true);
            }
            else if (this.Handler != null && source != null)
            {
                this.OnHandlerChanged();
            }

            if (source != null)
            {
                editor.RaiseImageLoaded();
            }

            return Task.CompletedTask;
        }

        void IToolbarActions.HasUndo(bool hasUndo) => this.imageEditorInfo!.SetUndoRedo(hasUndo, this.redoStack.Count > 0);

        void IToolbarActions.HasRedo(bool hasRedo) => this.imageEditorInfo!.SetUndoRedo(this.undoStack.Count > 0, hasRedo);

        bool IToolbarActions.AreUnsavedEdits() => this.HasUnsavedEdits;

        bool IToolbarActions.AreUnsavedDrawnAnnotations() => this.HasUnsavedDrawnAnnotations;

        (ImageSource Image, ImageFileType FileType) IToolbarActions.GetImageSource() => (this.imageEditorInfo!.ImageSource!, this.imageEditorFormat);

        void IToolbarActions.LoadAnnotationFromTree(List<AnnotationDetails>? annotations) => this.imageLayout?.LoadAnnotations(annotations);

        void IToolbarActions.ChangeAnnotationSelectionVisiblity(bool isVisible)
        {
            if (this.toolbarLayout != null)
            {
                this.toolbarLayout.IsVisible = isVisible;
            }

            if (!isVisible)
            {
                ((IToolbarActions)this).ClearSelection();
            }
        }

        void IToolbarActions.UpdateImageEditorBackground() =>
            this.BackgroundColor = (Color)((BindableObject)this.imageEditorInfo!).GetValue(SfImageEditor.ImageEditorBackgroundProperty);

        #endregion
    }
}
