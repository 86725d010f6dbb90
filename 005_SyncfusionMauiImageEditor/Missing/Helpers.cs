// The image editor's own helpers that src/ uses and the first commit defines nowhere: the
// tooltip of the toolbar items, the annotations' serialization, the animation of the image
// layout, the effects on an image view, the annotation API of the editor's layout, and the
// views the iOS save presents from.
using System.Runtime.Serialization;
using Foundation;
using UIKit;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>Shows the name of a toolbar item over it.</summary>
    internal class TooltipHelper
    {
        private readonly SfImageEditor imageEditor;

        private Label? tooltip;

        internal TooltipHelper(SfImageEditor imageEditor)
        {
            this.imageEditor = imageEditor;
        }

        internal void InitializeTooltip()
        {
            // InputTransparent lets touches reach the toolbar beneath. Start alignment makes
            // Margin an offset from the editor's top-left corner.
            this.tooltip = new Label() { IsVisible = false, Padding = new Thickness(6, 2), HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start, InputTransparent = true };
            // Colours and size are set before the label joins the editor, so it never shows
            // unstyled.
            this.OnTooltipUpdate();
            this.imageEditor.Children.Add(this.tooltip);
        }

        internal void Show(string text, Rect targetRect, TooltipPosition position)
        {
            // Does nothing until InitializeTooltip has run or while ShowTooltip is off.
            if (this.tooltip == null || !this.imageEditor.ToolbarSettings.ShowTooltip)
            {
                return;
            }

            this.tooltip.Text = text;
            // Top places the label 24 above the target, clamped at 0: a target at Y 10 gives 0,
            // not -14. Any other position puts it at the target's bottom edge.
            this.tooltip.Margin = new Thickness(targetRect.X, position == TooltipPosition.Top ? Math.Max(0, targetRect.Y - 24) : targetRect.Bottom, 0, 0);
            this.tooltip.IsVisible = true;
        }

        internal void Hide()
        {
            if (this.tooltip != null)
            {
                this.tooltip.IsVisible = false;
            }
        }

        internal void OnTooltipUpdate()
        {
            if (this.tooltip != null)
            {
                // A null resource casts to a null Color, so the fallback colour applies.
                this.tooltip.BackgroundColor = (Color)this.imageEditor.GetValue(SfImageEditor.TooltipBackgroundProperty) ?? Colors.Black;
                this.tooltip.TextColor = (Color)this.imageEditor.GetValue(SfImageEditor.TooltipTextColorProperty) ?? Colors.White;
                this.tooltip.FontSize = (double)this.imageEditor.GetValue(SfImageEditor.TooltipTextSizeProperty);
            }
        }

        internal void OnToolbarSettingsUpdate()
        {
            // This only hides the tooltip; turning ShowTooltip back on shows nothing until the
            // next Show.
            if (!this.imageEditor.ToolbarSettings.ShowTooltip)
            {
                this.Hide();
            }
        }
    }

    /// <summary>Writes an editor's image and annotations to a stream and reads them back.</summary>
    internal class SerializationHelper
    {
        private readonly SfImageEditor imageEditor;

        internal SerializationHelper(SfImageEditor imageEditor)
        {
            this.imageEditor = imageEditor;
        }

        internal void SerializeAnnotations(Stream stream, string image, List<View> collectionReferences, List<AnnotationDetails> annotations)
        {
            EditorData data = new EditorData() { Image = image, Annotations = new AnnotationsData() { Annotations = annotations } };
            // The image goes in as a string. DeserializeAnnotations reads it back as Base64, so it
            // must be Base64 text of the encoded image.
            new DataContractSerializer(typeof(EditorData)).WriteObject(stream, data);
        }

        internal (List<ImageSource> imageSource, List<AnnotationDetails>? annotations) DeserializeAnnotations(Stream stream)
        {
            EditorData data = (EditorData)new DataContractSerializer(typeof(EditorData)).ReadObject(stream)!;
            // The list always holds exactly one image. Annotations stay null when the stream
            // carries none.
            return ([ImageHelper.FromBytes(Convert.FromBase64String(data.Image))], data.Annotations?.Annotations);
        }

        internal static void Serialize(Stream stream, Core.Internals.ImageViewExt imageView, AnnotationsLayout annotationsLayout, IImageEditor imageEditorInfo) =>
            new SerializationHelper((SfImageEditor)imageEditorInfo).SerializeAnnotations(stream, imageEditorInfo.ImageSource!.ToSerializeObject(), annotationsLayout.CustomViews, annotationsLayout.GetAnnotationDetails());

        internal static void Deserialize(Stream stream, Core.Internals.ImageViewExt imageView, AnnotationsLayout annotationsLayout, IImageEditor imageEditorInfo)
        {
            var data = new SerializationHelper((SfImageEditor)imageEditorInfo).DeserializeAnnotations(stream);
            // ImageSource is set first, then the view, then the annotations, so they load over the
            // new image.
            imageEditorInfo.ImageSource = data.imageSource[0];
            imageView.Source = imageEditorInfo.ImageSource;
            annotationsLayout.LoadAnnotations(data.annotations);
        }

        /// <summary>An annotation as the stream holds it: its kind, bounds in the image's pixels and settings.</summary>
        internal static AnnotationDetails GetAnnotationDetails(IAnnotationView annotation)
        {
            // Bounds are stored in pixels of ViewSize. GetAnnotationCache turns them back into a
            // relative rect with the same ViewSize. A missing relative rect is stored as
            // Rect.Zero.
            AnnotationCache cache = annotation.CreateAnnotationCache(AnnotationCacheAction.Add);
            ImageEditorAnnotationSettings settings = cache.AnnotationSettings;
            AnnotationDetails details = new AnnotationDetails()
            {
                AnnotationType = cache.ShapeType,
                AnnotationId = cache.AnnotationId,
                Bounds = ImageHelper.RelativeToPixels(cache.RelativeRect ?? Rect.Zero, cache.ViewSize),
                ViewSize = cache.ViewSize,
                LineStartIndex = cache.LineStaringIndex,
                PolyShapePoints = cache.PolyShapePoints,
                PathList = cache.PathList?.Select(path => (IEnumerable<PointF>)path.Points.ToList()).ToList(),
                Text = cache.Text,
                TextScale = cache.TextScale,
                TextRotation = cache.Rotation,
                AllowDrag = settings.AllowDrag,
                AllowResize = settings.AllowResize,
                Opacity = settings.Opacity,
                RotationAngle = settings.RotationAngle,
                IsRotatable = settings.IsRotatable,
            };
            // Shape settings add colour, fill and stroke, and text settings add their style.
            // Custom views keep only the common settings.
            if (settings is ImageEditorShapeSettings shape)
            {
                // Colours are stored as ARGB hex with alpha, so Color.FromArgb reads them back
                // with transparency kept.
                details.Color = shape.Color.ToArgbHex(true);
                details.IsFilled = shape.IsFilled;
                details.StrokeThickness = shape.StrokeThickness;
            }
            else if (settings is ImageEditorTextSettings text)
            {
                details.IsEditable = text.IsEditable;
                details.TextAlignment = text.TextAlignment;
                // A background that is not a solid colour is stored as null and read back as fully
                // transparent.
                details.TextBackground = (text.Background as SolidColorBrush)?.Color.ToArgbHex(true);
                details.TextColor = text.TextStyle.TextColor.ToArgbHex(true);
                details.FontSize = text.TextStyle.FontSize;
                details.FontAttributes = text.TextStyle.FontAttributes;
                details.FontFamily = text.TextStyle.FontFamily;
            }

            return details;
        }

        /// <summary>The record an annotation is made again from, with settings of its kind.</summary>
        internal static AnnotationCache GetAnnotationCache(AnnotationDetails details)
        {
            // Text and CustomView get their own settings; every other kind is rebuilt as a shape.
            ImageEditorAnnotationSettings settings = details.AnnotationType switch
            {
                AnnotationShape.Text => new ImageEditorTextSettings()
                {
                    IsEditable = details.IsEditable,
                    TextAlignment = details.TextAlignment,
                    Background = new SolidColorBrush(Color.FromArgb(details.TextBackground ?? "#00000000")),
                    TextStyle = new ImageEditorTextStyle() { TextColor = Color.FromArgb(details.TextColor), FontSize = details.FontSize, FontAttributes = details.FontAttributes, FontFamily = details.FontFamily ?? string.Empty },
                },
                AnnotationShape.CustomView => new ImageEditorAnnotationSettings(),
                _ => new ImageEditorShapeSettings() { Color = Color.FromArgb(details.Color), IsFilled = details.IsFilled, StrokeThickness = details.StrokeThickness },
            };
            settings.AllowDrag = details.AllowDrag;
            settings.AllowResize = details.AllowResize;
            settings.Opacity = details.Opacity;
            settings.RotationAngle = details.RotationAngle;
            settings.IsRotatable = details.IsRotatable;
            // The settings take the same id as the cache, so both refer to one annotation.
            settings.Id = details.AnnotationId;
            return new AnnotationCache()
            {
                AnnotationId = details.AnnotationId,
                ShapeType = details.AnnotationType,
                AnnotationSettings = settings,
                RelativeRect = ImageHelper.PixelsToRelative(details.Bounds, details.ViewSize),
                ViewSize = details.ViewSize,
                LineStaringIndex = details.LineStartIndex,
                PolyShapePoints = details.PolyShapePoints,
                PathList = details.PathList?.Select(points => ImageHelper.ToPath(points.Select(point => (Point)point))).ToList(),
                Text = details.Text,
                TextScale = details.TextScale,
                Rotation = details.TextRotation,
            };
        }

        /// <summary>The image and the annotations, as the stream holds them.</summary>
        [DataContract]
        private sealed class EditorData
        {
            [DataMember]
            internal string Image { get; set; } = string.Empty;

            [DataMember]
            internal AnnotationsData? Annotations { get; set; }
        }
    }

    /// <summary>Steps a value from one number to another, as an animation would, calling back at each step.</summary>
    internal static class RotateAnimation
    {
        internal static void Animate(double from, double to, Action<double> callback, uint rate = 16, uint length = 250, Easing? easing = null, Action<double, bool>? finished = null)
        {
            easing ??= Easing.Linear;
            // Integer division gives the step count, at least 1, and a rate of 0 counts as 1. With
            // the defaults, 250 / 16 gives 15 steps.
            uint steps = Math.Max(1, length / Math.Max(1, rate));
            // The steps run at once, with no timer. Step 1 is the first, so `from` itself is never
            // passed; the last call uses an eased fraction of 1.
            for (uint step = 1; step <= steps; step++)
            {
                callback(from + (to - from) * easing.Ease((double)step / steps));
            }

            // Always reports `to` and true, after the final step.
            finished?.Invoke(to, true);
        }
    }

    /// <summary>The effects of an image view's image; each replaces the view's image with the effect applied.</summary>
    internal static class Blur
    {
        internal static void ApplyBlur(UIImageView? imageView, double value) => ImageHelper.ApplyEffect(imageView, ImageEffect.Blur, value);
    }

    internal static class Brightness
    {
        /// <summary>
        /// Brightness and contrast are scaled by 100 (0.5 becomes 50); blur, hue and saturation are
        /// passed as given.
        /// </summary>
        internal static void ApplyBrightness(UIImageView? imageView, double value) => ImageHelper.ApplyEffect(imageView, ImageEffect.Brightness, value * 100);
    }

    internal static class Contrast
    {
        internal static void ApplyContrast(UIImageView? imageView, double value) => ImageHelper.ApplyEffect(imageView, ImageEffect.Contrast, value * 100);
    }

    internal static class Hue
    {
        internal static void ApplyHue(UIImageView? imageView, float value) => ImageHelper.ApplyEffect(imageView, ImageEffect.Hue, value);
    }

    internal static class Saturation
    {
        internal static void ApplySaturation(UIImageView? imageView, float value) => ImageHelper.ApplyEffect(imageView, ImageEffect.Saturation, value);
    }

    /// <summary>The annotation API of the editor's layout: the image layout that holds the annotations.</summary>
    internal interface ImageEditLayoutHelper
    {
        void AddShape(AnnotationShape shapeType, ImageEditorShapeSettings shapeSettings);

        void AddCustomView(View customView, ImageEditorAnnotationSettings annotationSettings);

        void AddText(string text, ImageEditorTextSettings textSettings);

        void ClearAnnotations();

        void DeleteAnnotation();

        void ClearSelection();

        void SendForwardBackward(bool isBackward);

        void SendToFront();

        void SendToBack();

        void SelectAnnotation(object annotationID);
    }

    /// <summary>The views the iOS save presents from: the app's root view controller and its export view.</summary>
    internal static class AppResource
    {
        /// <summary>
        /// With no key window or root controller, a new empty controller is returned, and a fresh
        /// one on each call.
        /// </summary>
        internal static UIViewController Root => UIApplication.SharedApplication.KeyWindow?.RootViewController ?? new UIViewController();

        /// <summary>
        /// Made once and shared by every export.
        /// </summary>
        internal static UIViewController ExportFileManager { get; } = new UIViewController();
    }
}

namespace Syncfusion.Maui.Core.Internals
{
    using Syncfusion.Maui.ImageEditor;

    /// <summary>Reads the image of a UIKit image as a stream, and the file type of an extension.</summary>
    internal class ImageSaveHelper
    {
        internal Stream GetImageStreamFromUIImage(UIImage image, string format) =>
            new MemoryStream((format is "jpeg" or "jpg" ? image.AsJPEG(1) : image.AsPNG())!.ToArray());

        /// <summary>
        /// Leading dots are trimmed and case ignored, so ".JPG" maps to Jpeg. Unknown extensions
        /// give null.
        /// </summary>
        internal static ImageFileType? GetFileFormat(string extension) => extension.TrimStart('.').ToLowerInvariant() switch
        {
            "png" => ImageFileType.Png,
            "jpg" or "jpeg" => ImageFileType.Jpeg,
            "pdf" => ImageFileType.Pdf,
            "gif" => ImageFileType.Gif,
            "heic" or "heif" => ImageFileType.Heic,
            _ => null,
        };
    }
}
