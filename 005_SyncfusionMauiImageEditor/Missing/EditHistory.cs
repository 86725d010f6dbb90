// The record of the edits, as the image layouts keep it: the undo and redo steps (ActionsCache,
// whose stacks ImageEditLayout undoes and redoes), the image's shown size and flip (ImageBounds),
// and the effect values (ImageEdit).
namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>A stack of edits that can also be read and cut by position, oldest first.</summary>
    internal sealed class ActionHistory : Stack<EditorAction>
    {
        internal EditorAction this[int index] => this.Reverse().ElementAt(index);

        internal void RemoveAt(int index)
        {
            List<EditorAction> actions = this.Reverse().ToList();
            actions.RemoveAt(index);
            this.Clear();
            actions.ForEach(this.Push);
        }
    }

    /// <summary>The undo and redo steps of the editor and the values of its last edits.</summary>
    internal sealed class ActionsCache
    {
        /// <summary>Gets the undo steps.</summary>
        internal ActionHistory ActionCollection { get; } = new ActionHistory();

        /// <summary>Gets the redo steps.</summary>
        internal ActionHistory Cache { get; } = new ActionHistory();

        internal ActionHistory EditorActionsCollection => this.ActionCollection;

        /// <summary>Gets or sets the position of the step CurrentEditorAction gives; -1 for the newest.</summary>
        internal int ActionCacheValue { get; set; } = -1;

        internal int MaxActionCacheCount => this.ActionCollection.Count - 1;

        internal EditorAction CropActionCache { get; set; } = new EditorAction();

        /// <summary>Gets or sets the angle the shown image is turned by.</summary>
        internal double RotateActionCache { get; set; }

        internal int BrightnessActionCache { get; set; }

        internal int ContrastActionCache { get; set; }

        internal int HueActionCache { get; set; }

        internal int SaturationActionCache { get; set; }

        internal CurrentEditMode EditMode { get; private set; }

        internal bool HasUndoCache() => this.ActionCollection.Count > 0;

        internal bool HasRedoCache() => this.Cache.Count > 0;

        /// <summary>The step at ActionCacheValue, or the newest; when there is none, a new step if asked for.</summary>
        internal EditorAction CurrentEditorAction(bool canCreate)
        {
            int index = this.ActionCacheValue >= 0 && this.ActionCacheValue < this.ActionCollection.Count ? this.ActionCacheValue : this.ActionCollection.Count - 1;
            return index >= 0 ? this.ActionCollection[index] : canCreate ? new EditorAction() : null!;
        }

        internal void UpdateCropAction(Rect cropRect, Rect viewRect, bool isRotateApplied) =>
            this.CropActionCache = this.Push(new EditorAction() { ActionState = ActionState.Crop, Rect = cropRect, ViewRect = viewRect, IsCrop = true, IsCropApplied = true, IsRotateApplied = isRotateApplied });

        internal void UpdateFlipAction(Rect viewRect, ImageFlipDirection flipDirection) =>
            this.Push(new EditorAction() { ActionState = ActionState.Flip, ViewRect = viewRect, FlipDirection = flipDirection, IsFlipApplied = true });

        internal void UpdateRotateAction(Rect viewRect, double rotation, int height, int width)
        {
            this.RotateActionCache = rotation;
            this.Push(new EditorAction() { ActionState = ActionState.Rotate, ViewRect = viewRect, Rect = new Rect(0, 0, width, height), Rotation = rotation, IsRotateApplied = true });
        }

        internal void UpdateEffectAction(Rect rect, Point startPoint, Point endPoint, double blur, double brightness, double contrast, double hue, double saturation)
        {
            this.BrightnessActionCache = (int)brightness;
            this.ContrastActionCache = (int)contrast;
            this.HueActionCache = (int)hue;
            this.SaturationActionCache = (int)saturation;
            this.Push(new EditorAction()
            {
                ActionState = ActionState.Effect, Rect = rect, StartPoint = startPoint, EndPoint = endPoint, IsEffectApplied = true,
                BlurValue = blur, BrightnessValue = brightness, ContrastValue = contrast, HueValue = hue, SaturationValue = saturation,
            });
        }

        /// <summary>Sets the area and points of the step in progress, and the edit mode.</summary>
        internal void UpdateEditorAction(Rect rect, Point startPoint, Point endPoint, double value, CurrentEditMode mode)
        {
            EditorAction current = this.CurrentEditorAction(true);
            current.Rect = rect;
            current.StartPoint = startPoint;
            current.EndPoint = endPoint;
            current.AspectRatio = value;
            this.EditMode = mode;
        }

        private EditorAction Push(EditorAction action)
        {
            action.Id = this.ActionCollection.Count + 1;
            this.ActionCollection.Push(action);
            this.Cache.Clear();
            return action;
        }
    }

    /// <summary>The size the image is shown at and the way it is mirrored.</summary>
    internal sealed class ImageBounds
    {
        internal double Width { get; set; }

        internal double Height { get; set; }

        internal ImageFlipDirection FlipDirection { get; set; }

        public static implicit operator ImageBounds(Size size) => new ImageBounds() { Width = size.Width, Height = size.Height };
    }

    /// <summary>The effect values applied to the image, and its file type.</summary>
    internal sealed class ImageEdit
    {
        internal double BlurValue { get; set; }

        internal double BrightnessValue { get; set; }

        internal double ContrastValue { get; set; }

        internal double HueValue { get; set; }

        internal double SaturationValue { get; set; }

        internal ImageEffect CurrentEffect { get; set; }

        internal ImageFileType? FileType { get; set; }
    }
}
