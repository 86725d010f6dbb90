// The pixel work of the image editor, through SkiaSharp: reading an image source's bytes, rotate,
// flip, crop (rectangle or ellipse), the colour effects and blur, and encoding PNG, JPEG or PDF
// with the annotations drawn over the image. Each edit takes encoded bytes and gives new ones.
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics.Skia;
using SkiaSharp;

namespace Syncfusion.Maui.ImageEditor
{
    internal static partial class ImageHelper
    {
        /// <summary>The bytes of each image source the editor has read or made.</summary>
        private static readonly ConditionalWeakTable<ImageSource, byte[]> SourceBytes = new ConditionalWeakTable<ImageSource, byte[]>();

        /// <summary>An image source of the bytes; the editor knows its bytes without reading it.</summary>
        internal static ImageSource FromBytes(byte[] bytes)
        {
            ImageSource source = ImageSource.FromStream(() => new MemoryStream(bytes));
            SourceBytes.AddOrUpdate(source, bytes);
            return source;
        }

        /// <summary>The encoded bytes of a file or stream image source, read once.</summary>
        internal static byte[]? GetImageBytes(ImageSource? source)
        {
            if (source == null)
            {
                return null;
            }

            if (SourceBytes.TryGetValue(source, out byte[]? known))
            {
                return known;
            }

            byte[]? bytes = source switch
            {
                FileImageSource file => File.ReadAllBytes(file.File),
                StreamImageSource stream => stream.Stream(CancellationToken.None).GetAwaiter().GetResult().ConvertStreamToByteArray(),
                _ => throw new NotSupportedException($"The image editor reads file and stream image sources, not {source.GetType().Name}."),
            };
            SourceBytes.AddOrUpdate(source, bytes);
            return bytes;
        }

        internal static byte[] ConvertStreamToByteArray(this Stream stream)
        {
            using MemoryStream memory = new MemoryStream();
            stream.CopyTo(memory);
            return memory.ToArray();
        }

        /// <summary>The format the bytes are encoded in, or null when they are not an image.</summary>
        internal static ImageFileType? GetFileType(byte[] bytes)
        {
            using SKCodec? codec = SKCodec.Create(new MemoryStream(bytes));
            return codec?.EncodedFormat switch
            {
                SKEncodedImageFormat.Png => ImageFileType.Png,
                SKEncodedImageFormat.Jpeg => ImageFileType.Jpeg,
                SKEncodedImageFormat.Gif => ImageFileType.Gif,
                SKEncodedImageFormat.Heif => ImageFileType.Heic,
                null => null,
                _ => ImageFileType.Png,
            };
        }

        internal static Size GetPixelSize(byte[] bytes)
        {
            using SKCodec codec = SKCodec.Create(new MemoryStream(bytes));
            return new Size(codec.Info.Width, codec.Info.Height);
        }

        /// <summary>Rotates the image by the angle (clockwise, degrees), then mirrors it.</summary>
        internal static byte[] Transform(byte[] bytes, double angle, ImageFlipDirection flipDirection)
        {
            angle = ((angle % 360) + 360) % 360;
            if (angle == 0 && flipDirection == ImageFlipDirection.None)
            {
                return bytes;
            }

            using SKBitmap source = Decode(bytes);
            double radians = angle * Math.PI / 180;
            double cos = Math.Abs(Math.Cos(radians)), sin = Math.Abs(Math.Sin(radians));
            int width = (int)Math.Round(source.Width * cos + source.Height * sin);
            int height = (int)Math.Round(source.Width * sin + source.Height * cos);
            return Draw(width, height, canvas =>
            {
                canvas.Translate(width / 2f, height / 2f);
                canvas.Scale(flipDirection is ImageFlipDirection.Horizontal or ImageFlipDirection.Both ? -1 : 1, flipDirection is ImageFlipDirection.Vertical or ImageFlipDirection.Both ? -1 : 1);
                canvas.RotateDegrees((float)angle);
                canvas.DrawBitmap(source, -source.Width / 2f, -source.Height / 2f);
            });
        }

        /// <summary>Cuts the rectangle (in pixels) out of the image; an ellipse leaves its corners clear.</summary>
        internal static byte[] Crop(byte[] bytes, Rect rect, bool isEllipse)
        {
            using SKBitmap source = Decode(bytes);
            SKRectI area = SKRectI.Intersect(new SKRectI(0, 0, source.Width, source.Height),
                SKRectI.Round(SKRect.Create((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height)));
            return Draw(area.Width, area.Height, canvas =>
            {
                if (isEllipse)
                {
                    using SKPath oval = new SKPath();
                    oval.AddOval(SKRect.Create(area.Width, area.Height));
                    canvas.ClipPath(oval, antialias: true);
                }

                canvas.DrawBitmap(source, area, SKRect.Create(area.Width, area.Height));
            });
        }

        /// <summary>Applies the effect; the value (-100 to 100) is how strong it is where the effect has a strength.</summary>
        internal static byte[] ApplyEffect(byte[] bytes, ImageEffect effect, double value)
        {
            using SKBitmap source = Decode(bytes);
            using SKPaint paint = new SKPaint();
            if (effect == ImageEffect.Blur)
            {
                float sigma = (float)Math.Abs(value) / 5;
                paint.ImageFilter = SKImageFilter.CreateBlur(sigma, sigma, SKShaderTileMode.Clamp);
            }
            else
            {
                paint.ColorFilter = SKColorFilter.CreateColorMatrix(GetEffectMatrix(effect, (float)value / 100));
            }

            return Draw(source.Width, source.Height, canvas => canvas.DrawBitmap(source, 0, 0, paint));
        }

        /// <summary>Replaces an image view's image with the effect applied to it.</summary>
        internal static void ApplyEffect(UIKit.UIImageView? imageView, ImageEffect effect, double value)
        {
            if (imageView?.Image?.AsPNG() is Foundation.NSData png)
            {
                imageView.Image = UIKit.UIImage.LoadFromData(Foundation.NSData.FromArray(ApplyEffect(png.ToArray(), effect, value)));
            }
        }

        /// <summary>
        /// Writes the image as the file type at the size asked (its own size when none), with the
        /// annotation views drawn over it; area is the part of the views' space the image fills.
        /// </summary>
        internal static void Encode(byte[] bytes, ImageFileType fileType, Size? imageSize, IEnumerable<View> annotations, Rect area, Stream stream)
        {
            using SKBitmap source = Decode(bytes);
            int width = (int)Math.Round(imageSize?.Width ?? source.Width), height = (int)Math.Round(imageSize?.Height ?? source.Height);
            void Render(SKCanvas canvas)
            {
                using SKImage image = SKImage.FromBitmap(source);
                canvas.DrawImage(image, SKRect.Create(width, height), new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear));
                if (area.Width > 0 && area.Height > 0)
                {
                    canvas.Scale((float)(width / area.Width), (float)(height / area.Height));
                    canvas.Translate((float)-area.X, (float)-area.Y);
                    DrawAnnotations(canvas, annotations);
                }
            }

            if (fileType == ImageFileType.Pdf)
            {
                using SKDocument document = SKDocument.CreatePdf(stream);
                Render(document.BeginPage(width, height));
                document.EndPage();
                document.Close();
                return;
            }

            byte[] image = Draw(width, height, Render, fileType == ImageFileType.Jpeg ? SKEncodedImageFormat.Jpeg : SKEncodedImageFormat.Png);
            stream.Write(image, 0, image.Length);
        }

        /// <summary>The image as a string that a data contract can hold.</summary>
        internal static string ToSerializeObject(this ImageSource source) => Convert.ToBase64String(GetImageBytes(source)!);

        /// <summary>
        /// Draws each annotation as its view draws itself: a shape over the whole layout, a text
        /// in its box, turned and faded as it is shown. A custom view of the app is not drawn.
        /// </summary>
        private static void DrawAnnotations(SKCanvas canvas, IEnumerable<View> annotations)
        {
            foreach (View view in annotations)
            {
                if (view is not IDrawable drawable || view is CustomViewLayout)
                {
                    continue;
                }

                Rect frame = view is ShapeView ? new Rect(0, 0, 0, 0) : ((IAnnotationView)view).AnnotationBounds;
                canvas.Save();
                canvas.Translate((float)frame.X, (float)frame.Y);
                canvas.SaveLayer(new SKPaint() { Color = SKColors.Black.WithAlpha((byte)(255 * Math.Clamp(view.Opacity, 0, 1))) });
                drawable.Draw(new SkiaCanvas() { Canvas = canvas }, new RectF(0, 0, (float)frame.Width, (float)frame.Height));
                canvas.Restore();
                canvas.Restore();
            }
        }

        private static SKBitmap Decode(byte[] bytes) => SKBitmap.Decode(bytes) ?? throw new InvalidDataException("The image could not be read.");

        private static byte[] Draw(int width, int height, Action<SKCanvas> draw, SKEncodedImageFormat format = SKEncodedImageFormat.Png)
        {
            using SKBitmap bitmap = new SKBitmap(new SKImageInfo(Math.Max(1, width), Math.Max(1, height), SKColorType.Rgba8888, SKAlphaType.Premul));
            using (SKCanvas canvas = new SKCanvas(bitmap))
            {
                canvas.Clear(format == SKEncodedImageFormat.Jpeg ? SKColors.White : SKColors.Transparent);
                draw(canvas);
            }

            using SKData data = bitmap.Encode(format, 100);
            return data.ToArray();
        }

        /// <summary>The colour matrix of an effect, rows R, G, B, A of five (offsets as fractions of full).</summary>
        private static float[] GetEffectMatrix(ImageEffect effect, float amount)
        {
            const float lr = 0.2126f, lg = 0.7152f, lb = 0.0722f;
            switch (effect)
            {
                case ImageEffect.Brightness:
                    return Matrix(1, 1, 1, amount);
                case ImageEffect.Contrast:
                    float contrast = 1 + amount;
                    return Matrix(contrast, contrast, contrast, (1 - contrast) / 2);
                case ImageEffect.Saturation:
                case ImageEffect.BlackAndWhite:
                    float s = effect == ImageEffect.BlackAndWhite ? 0 : 1 + amount;
                    return
                    [
                        lr + (1 - lr) * s, lg - lg * s, lb - lb * s, 0, 0,
                        lr - lr * s, lg + (1 - lg) * s, lb - lb * s, 0, 0,
                        lr - lr * s, lg - lg * s, lb + (1 - lb) * s, 0, 0,
                        0, 0, 0, 1, 0,
                    ];
                case ImageEffect.Hue:
                    double angle = amount * Math.PI;
                    float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
                    return
                    [
                        lr + cos * (1 - lr) - sin * lr, lg - cos * lg - sin * lg, lb - cos * lb + sin * (1 - lb), 0, 0,
                        lr - cos * lr + sin * 0.143f, lg + cos * (1 - lg) + sin * 0.140f, lb - cos * lb - sin * 0.283f, 0, 0,
                        lr - cos * lr - sin * (1 - lr), lg - cos * lg + sin * lg, lb + cos * (1 - lb) + sin * lb, 0, 0,
                        0, 0, 0, 1, 0,
                    ];
                case ImageEffect.WarmthFilter:
                    return Matrix(1.15f, 1.02f, 0.85f, 0);
                case ImageEffect.CoolFilter:
                    return Matrix(0.85f, 1.02f, 1.15f, 0);
                case ImageEffect.Vintage:
                    return
                    [
                        0.393f, 0.769f, 0.189f, 0, 0,
                        0.349f, 0.686f, 0.168f, 0, 0,
                        0.272f, 0.534f, 0.131f, 0, 0,
                        0, 0, 0, 1, 0,
                    ];
                case ImageEffect.Polaroid:
                    return
                    [
                        1.3f, -0.1f, -0.1f, 0, 0.02f,
                        -0.05f, 1.25f, -0.05f, 0, 0.02f,
                        -0.15f, -0.15f, 1.2f, 0, 0.06f,
                        0, 0, 0, 1, 0,
                    ];
                default:
                    return Matrix(1, 1, 1, 0);
            }
        }

        private static float[] Matrix(float red, float green, float blue, float offset) =>
        [
            red, 0, 0, 0, offset,
            0, green, 0, 0, offset,
            0, 0, blue, 0, offset,
            0, 0, 0, 1, 0,
        ];
    }
}
