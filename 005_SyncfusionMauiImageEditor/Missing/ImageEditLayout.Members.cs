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
            Directory.CreateDirectory(FileSystem.CacheDirectory);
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

        ICollection<string> IToolbarActions.ContainsItems => [];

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
        }

        void IToolbarActions.AddToolbar()
        {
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
