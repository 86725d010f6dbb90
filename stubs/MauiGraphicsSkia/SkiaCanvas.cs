// Stand-in for Microsoft.Maui.Graphics.Skia's SkiaCanvas: a MAUI ICanvas that draws on a SkiaSharp
// canvas, so that views drawn through OnDraw(ICanvas) can be drawn into an image. Strokes, fills,
// paths, text (the system's fonts through fontconfig), transforms and saved states; fill paints
// other than a solid colour fill with their first colour.
using System;
using System.Collections.Generic;
using System.Numerics;
using Microsoft.Maui.Graphics.Text;
using SkiaSharp;

namespace Microsoft.Maui.Graphics.Skia
{
    public class SkiaCanvas : ICanvas
    {
        sealed class State
        {
            public float StrokeSize = 1, MiterLimit = 10, Alpha = 1, FontSize = 12, DashOffset;
            public float[] DashPattern;
            public Color StrokeColor = Colors.Black, FillColor = Colors.White, FontColor = Colors.Black;
            public LineCap LineCap = LineCap.Butt;
            public LineJoin LineJoin = LineJoin.Miter;
            public IFont Font = Microsoft.Maui.Graphics.Font.Default;
            public bool Antialias = true;
            public BlendMode BlendMode = BlendMode.Normal;
            public State Copy() => (State)MemberwiseClone();
        }

        readonly Stack<State> states = new Stack<State>();
        State state = new State();

        public SKCanvas Canvas { get; set; }

        public float DisplayScale { get; set; } = 1;

        public float StrokeSize { set => state.StrokeSize = value; }
        public float MiterLimit { set => state.MiterLimit = value; }
        public Color StrokeColor { set => state.StrokeColor = value ?? Colors.Black; }
        public LineCap StrokeLineCap { set => state.LineCap = value; }
        public LineJoin StrokeLineJoin { set => state.LineJoin = value; }
        public float[] StrokeDashPattern { set => state.DashPattern = value; }
        public float StrokeDashOffset { set => state.DashOffset = value; }
        public Color FillColor { set => state.FillColor = value ?? Colors.White; }
        public Color FontColor { set => state.FontColor = value ?? Colors.Black; }
        public IFont Font { set => state.Font = value ?? Microsoft.Maui.Graphics.Font.Default; }
        public float FontSize { set => state.FontSize = value; }
        public float Alpha { set => state.Alpha = value; }
        public bool Antialias { set => state.Antialias = value; }
        public BlendMode BlendMode { set => state.BlendMode = value; }

        SKColor ToSkia(Color color) => new SKColor((byte)(color.Red * 255), (byte)(color.Green * 255), (byte)(color.Blue * 255), (byte)(color.Alpha * state.Alpha * 255));

        SKPaint Stroke()
        {
            var paint = new SKPaint
            {
                Style = SKPaintStyle.Stroke, Color = ToSkia(state.StrokeColor), StrokeWidth = state.StrokeSize, StrokeMiter = state.MiterLimit, IsAntialias = state.Antialias,
                StrokeCap = state.LineCap switch { LineCap.Round => SKStrokeCap.Round, LineCap.Square => SKStrokeCap.Square, _ => SKStrokeCap.Butt },
                StrokeJoin = state.LineJoin switch { LineJoin.Round => SKStrokeJoin.Round, LineJoin.Bevel => SKStrokeJoin.Bevel, _ => SKStrokeJoin.Miter },
            };
            if (state.DashPattern is { Length: > 1 })
                paint.PathEffect = SKPathEffect.CreateDash(Array.ConvertAll(state.DashPattern, d => d * state.StrokeSize), state.DashOffset);
            return paint;
        }

        SKPaint Fill() => new SKPaint { Style = SKPaintStyle.Fill, Color = ToSkia(state.FillColor), IsAntialias = state.Antialias };

        SKFont SkiaFont()
        {
            var style = new SKFontStyle(state.Font.Weight, (int)SKFontStyleWidth.Normal, state.Font.StyleType == FontStyleType.Normal ? SKFontStyleSlant.Upright : SKFontStyleSlant.Italic);
            return new SKFont(SKTypeface.FromFamilyName(state.Font.Name, style) ?? SKTypeface.Default, state.FontSize);
        }

        static SKPath ToSkia(PathF path)
        {
            var result = new SKPath();
            int point = 0, arc = 0;
            foreach (var operation in path.SegmentTypes)
            {
                switch (operation)
                {
                    case PathOperation.Move: result.MoveTo(path[point].X, path[point++].Y); break;
                    case PathOperation.Line: result.LineTo(path[point].X, path[point++].Y); break;
                    case PathOperation.Quad: result.QuadTo(path[point].X, path[point].Y, path[point + 1].X, path[point + 1].Y); point += 2; break;
                    case PathOperation.Cubic: result.CubicTo(path[point].X, path[point].Y, path[point + 1].X, path[point + 1].Y, path[point + 2].X, path[point + 2].Y); point += 3; break;
                    case PathOperation.Arc:
                        var rect = SKRect.Create(path[point].X, path[point].Y, path[point + 1].X - path[point].X, path[point + 1].Y - path[point].Y);
                        result.AddArc(rect, -path.GetArcAngle(arc), -(path.GetArcAngle(arc + 1) - path.GetArcAngle(arc)));
                        point += 2;
                        arc += 2;
                        break;
                    case PathOperation.Close: result.Close(); break;
                }
            }
            return result;
        }

        public void DrawPath(PathF path)
        {
            using var paint = Stroke();
            using var skPath = ToSkia(path);
            Canvas.DrawPath(skPath, paint);
        }

        public void FillPath(PathF path, WindingMode windingMode)
        {
            using var paint = Fill();
            using var skPath = ToSkia(path);
            skPath.FillType = windingMode == WindingMode.EvenOdd ? SKPathFillType.EvenOdd : SKPathFillType.Winding;
            Canvas.DrawPath(skPath, paint);
        }

        public void SubtractFromClip(float x, float y, float width, float height) => Canvas.ClipRect(SKRect.Create(x, y, width, height), SKClipOperation.Difference);

        /// <summary>
        /// The winding mode is ignored, so paths always clip with SkiaSharp's default nonzero fill,
        /// while Microsoft.Maui.Graphics.Skia clips with the mode it is given.
        /// </summary>
        public void ClipPath(PathF path, WindingMode windingMode = WindingMode.NonZero)
        {
            using var skPath = ToSkia(path);
            Canvas.ClipPath(skPath, antialias: true);
        }

        public void ClipRectangle(float x, float y, float width, float height) => Canvas.ClipRect(SKRect.Create(x, y, width, height));

        public void DrawLine(float x1, float y1, float x2, float y2)
        {
            using var paint = Stroke();
            Canvas.DrawLine(x1, y1, x2, y2, paint);
        }

        static float Sweep(float startAngle, float endAngle, bool clockwise) =>
            clockwise ? -(((startAngle - endAngle) % 360 + 360) % 360) : ((endAngle - startAngle) % 360 + 360) % 360;

        public void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle, bool clockwise, bool closed)
        {
            using var paint = Stroke();
            using var path = new SKPath();
            path.AddArc(SKRect.Create(x, y, width, height), -startAngle, -Sweep(startAngle, endAngle, clockwise));
            if (closed)
                path.Close();
            Canvas.DrawPath(path, paint);
        }

        public void FillArc(float x, float y, float width, float height, float startAngle, float endAngle, bool clockwise)
        {
            using var paint = Fill();
            Canvas.DrawArc(SKRect.Create(x, y, width, height), -startAngle, -Sweep(startAngle, endAngle, clockwise), true, paint);
        }

        public void DrawRectangle(float x, float y, float width, float height)
        {
            using var paint = Stroke();
            Canvas.DrawRect(x, y, width, height, paint);
        }

        public void FillRectangle(float x, float y, float width, float height)
        {
            using var paint = Fill();
            Canvas.DrawRect(x, y, width, height, paint);
        }

        public void DrawRoundedRectangle(float x, float y, float width, float height, float cornerRadius)
        {
            using var paint = Stroke();
            Canvas.DrawRoundRect(x, y, width, height, cornerRadius, cornerRadius, paint);
        }

        public void FillRoundedRectangle(float x, float y, float width, float height, float cornerRadius)
        {
            using var paint = Fill();
            Canvas.DrawRoundRect(x, y, width, height, cornerRadius, cornerRadius, paint);
        }

        public void DrawEllipse(float x, float y, float width, float height)
        {
            using var paint = Stroke();
            Canvas.DrawOval(SKRect.Create(x, y, width, height), paint);
        }

        public void FillEllipse(float x, float y, float width, float height)
        {
            using var paint = Fill();
            Canvas.DrawOval(SKRect.Create(x, y, width, height), paint);
        }

        public void DrawString(string value, float x, float y, HorizontalAlignment horizontalAlignment)
        {
            using var font = SkiaFont();
            using var paint = new SKPaint { Color = ToSkia(state.FontColor), IsAntialias = state.Antialias };
            var align = horizontalAlignment switch { HorizontalAlignment.Center => SKTextAlign.Center, HorizontalAlignment.Right => SKTextAlign.Right, _ => SKTextAlign.Left };
            Canvas.DrawText(value ?? string.Empty, x, y, align, font, paint);
        }

        /// <summary>Draws the lines of the text inside the box, aligned in it, wrapped at its width.</summary>
        public void DrawString(string value, float x, float y, float width, float height, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment, TextFlow textFlow = TextFlow.ClipBounds, float lineSpacingAdjustment = 0)
        {
            using var font = SkiaFont();
            var lines = Wrap(value ?? string.Empty, font, width);
            float lineHeight = font.Spacing + lineSpacingAdjustment;
            float top = verticalAlignment switch
            {
                VerticalAlignment.Center => y + (height - lineHeight * lines.Count) / 2,
                VerticalAlignment.Bottom => y + height - lineHeight * lines.Count,
                _ => y,
            };
            Canvas.Save();
            if (textFlow == TextFlow.ClipBounds)
                Canvas.ClipRect(SKRect.Create(x, y, width, height));
            float anchor = horizontalAlignment switch { HorizontalAlignment.Center => x + width / 2, HorizontalAlignment.Right => x + width, _ => x };
            for (int line = 0; line < lines.Count; line++)
                DrawString(lines[line], anchor, top + line * lineHeight - font.Metrics.Ascent, horizontalAlignment);
            Canvas.Restore();
        }

        static List<string> Wrap(string text, SKFont font, float width)
        {
            var lines = new List<string>();
            foreach (var paragraph in text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = string.Empty;
                foreach (var word in paragraph.Split(' '))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && font.MeasureText(candidate) > width)
                    {
                        lines.Add(line);
                        line = word;
                    }
                    else
                        line = candidate;
                }
                lines.Add(line);
            }
            return lines;
        }

        /// <summary>
        /// Attributes are dropped: the text is drawn plain at the top left in the current font,
        /// while Microsoft.Maui.Graphics.Skia draws each attributed run in its own style.
        /// </summary>
        public void DrawText(IAttributedText value, float x, float y, float width, float height) =>
            DrawString(value?.Text, x, y, width, height, HorizontalAlignment.Left, VerticalAlignment.Top);

        public void Rotate(float degrees, float x, float y) => Canvas.RotateDegrees(degrees, x, y);

        public void Rotate(float degrees) => Canvas.RotateDegrees(degrees);

        public void Scale(float sx, float sy) => Canvas.Scale(sx, sy);

        public void Translate(float tx, float ty) => Canvas.Translate(tx, ty);

        public void ConcatenateTransform(Matrix3x2 transform)
        {
            var matrix = new SKMatrix(transform.M11, transform.M21, transform.M31, transform.M12, transform.M22, transform.M32, 0, 0, 1);
            Canvas.Concat(in matrix);
        }

        public void SaveState()
        {
            states.Push(state.Copy());
            Canvas.Save();
        }

        public bool RestoreState()
        {
            if (states.Count == 0)
                return false;
            state = states.Pop();
            Canvas.Restore();
            return true;
        }

        public void ResetState()
        {
            while (RestoreState()) { }
            state = new State();
        }

        /// <summary>No shadows are drawn into images here.</summary>
        public void SetShadow(SizeF offset, float blur, Color color) { }

        public void SetFillPaint(Paint paint, RectF rectangle) => state.FillColor = paint?.ToColor() ?? state.FillColor;

        public void DrawImage(IImage image, float x, float y, float width, float height)
        {
            if (image == null)
                return;
            using var stream = new System.IO.MemoryStream();
            image.Save(stream);
            using var bitmap = SKBitmap.Decode(stream.ToArray());
            if (bitmap != null)
                Canvas.DrawBitmap(bitmap, SKRect.Create(x, y, width, height));
        }

        public SizeF GetStringSize(string value, IFont font, float fontSize)
        {
            var previous = (state.Font, state.FontSize);
            (state.Font, state.FontSize) = (font ?? state.Font, fontSize);
            using var skFont = SkiaFont();
            (state.Font, state.FontSize) = previous;
            return new SizeF(skFont.MeasureText(value ?? string.Empty), skFont.Spacing);
        }

        public SizeF GetStringSize(string value, IFont font, float fontSize, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment) =>
            GetStringSize(value, font, fontSize);
    }
}
