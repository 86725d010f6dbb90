// Stands in for the Syncfusion PDF library's graphics types (Syncfusion.Pdf.Graphics) that the viewer
// names: text alignment, the brush type, and the form-field text drawing it does on a MAUI canvas.
using System.Numerics;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;

namespace Syncfusion.Pdf.Graphics
{
    /// <summary>Horizontal alignment of text in a form field (the field's /Q value 0, 1, 2).</summary>
    public enum PdfTextAlignment
    {
        Left,
        Center,
        /// <summary>
        /// Syncfusion's PdfTextAlignment also has a Justify member after Right, which this stub
        /// leaves out, so only the three /Q values 0, 1 and 2 map to a member here.
        /// </summary>
        Right,
    }

    /// <summary>A brush that fills an area.</summary>
    public abstract class PdfBrush
    {
        internal PdfBrush()
        {
        }
    }

    /// <summary>
    /// A MAUI canvas on which form-field text is drawn: every call goes to the canvas it wraps, so a
    /// view's canvas is wrapped once and passed where a form text drawer expects it.
    /// </summary>
    public class PdfFormGraphicsPlatform : ICanvas
    {
        private readonly ICanvas canvas;

        public PdfFormGraphicsPlatform(ICanvas canvas)
        {
            this.canvas = canvas ?? throw new System.ArgumentNullException(nameof(canvas));
        }

        public float DisplayScale { get => canvas.DisplayScale; set => canvas.DisplayScale = value; }

        public float StrokeSize { set => canvas.StrokeSize = value; }

        public float MiterLimit { set => canvas.MiterLimit = value; }

        public Color StrokeColor { set => canvas.StrokeColor = value; }

        public LineCap StrokeLineCap { set => canvas.StrokeLineCap = value; }

        public LineJoin StrokeLineJoin { set => canvas.StrokeLineJoin = value; }

        public float[] StrokeDashPattern { set => canvas.StrokeDashPattern = value; }

        public float StrokeDashOffset { set => canvas.StrokeDashOffset = value; }

        public Color FillColor { set => canvas.FillColor = value; }

        public Color FontColor { set => canvas.FontColor = value; }

        public IFont Font { set => canvas.Font = value; }

        public float FontSize { set => canvas.FontSize = value; }

        public float Alpha { set => canvas.Alpha = value; }

        public bool Antialias { set => canvas.Antialias = value; }

        public BlendMode BlendMode { set => canvas.BlendMode = value; }

        public void DrawPath(PathF path) => canvas.DrawPath(path);

        public void FillPath(PathF path, WindingMode windingMode) => canvas.FillPath(path, windingMode);

        public void SubtractFromClip(float x, float y, float width, float height) => canvas.SubtractFromClip(x, y, width, height);

        public void ClipPath(PathF path, WindingMode windingMode = WindingMode.NonZero) => canvas.ClipPath(path, windingMode);

        public void ClipRectangle(float x, float y, float width, float height) => canvas.ClipRectangle(x, y, width, height);

        public void DrawLine(float x1, float y1, float x2, float y2) => canvas.DrawLine(x1, y1, x2, y2);

        public void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle, bool clockwise, bool closed) =>
            canvas.DrawArc(x, y, width, height, startAngle, endAngle, clockwise, closed);

        public void FillArc(float x, float y, float width, float height, float startAngle, float endAngle, bool clockwise) =>
            canvas.FillArc(x, y, width, height, startAngle, endAngle, clockwise);

        public void DrawRectangle(float x, float y, float width, float height) => canvas.DrawRectangle(x, y, width, height);

        public void FillRectangle(float x, float y, float width, float height) => canvas.FillRectangle(x, y, width, height);

        public void DrawRoundedRectangle(float x, float y, float width, float height, float cornerRadius) =>
            canvas.DrawRoundedRectangle(x, y, width, height, cornerRadius);

        public void FillRoundedRectangle(float x, float y, float width, float height, float cornerRadius) =>
            canvas.FillRoundedRectangle(x, y, width, height, cornerRadius);

        public void DrawEllipse(float x, float y, float width, float height) => canvas.DrawEllipse(x, y, width, height);

        public void FillEllipse(float x, float y, float width, float height) => canvas.FillEllipse(x, y, width, height);

        public void DrawString(string value, float x, float y, HorizontalAlignment horizontalAlignment) =>
            canvas.DrawString(value, x, y, horizontalAlignment);

        public void DrawString(string value, float x, float y, float width, float height, HorizontalAlignment horizontalAlignment,
            VerticalAlignment verticalAlignment, TextFlow textFlow = TextFlow.ClipBounds, float lineSpacingAdjustment = 0) =>
            canvas.DrawString(value, x, y, width, height, horizontalAlignment, verticalAlignment, textFlow, lineSpacingAdjustment);

        public void DrawText(IAttributedText value, float x, float y, float width, float height) => canvas.DrawText(value, x, y, width, height);

        public void Rotate(float degrees, float x, float y) => canvas.Rotate(degrees, x, y);

        public void Rotate(float degrees) => canvas.Rotate(degrees);

        public void Scale(float sx, float sy) => canvas.Scale(sx, sy);

        public void Translate(float tx, float ty) => canvas.Translate(tx, ty);

        public void ConcatenateTransform(Matrix3x2 transform) => canvas.ConcatenateTransform(transform);

        public void SaveState() => canvas.SaveState();

        public bool RestoreState() => canvas.RestoreState();

        public void ResetState() => canvas.ResetState();

        public void SetShadow(SizeF offset, float blur, Color color) => canvas.SetShadow(offset, blur, color);

        public void SetFillPaint(Paint paint, RectF rectangle) => canvas.SetFillPaint(paint, rectangle);

        public void DrawImage(IImage image, float x, float y, float width, float height) => canvas.DrawImage(image, x, y, width, height);

        public SizeF GetStringSize(string value, IFont font, float fontSize) => canvas.GetStringSize(value, font, fontSize);

        public SizeF GetStringSize(string value, IFont font, float fontSize, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment) =>
            canvas.GetStringSize(value, font, fontSize, horizontalAlignment, verticalAlignment);
    }

    /// <summary>
    /// Draws one line of form-field text in the box (0, 0, Width, Height) of the canvas's current
    /// transform, centred vertically, with the font colour <see cref="Color"/> and a 2-point inset
    /// at the aligned side.
    /// </summary>
    public abstract class PdfFormTextAlignment
    {
        private const float Inset = 2;

        internal PdfFormTextAlignment()
        {
        }

        public string? Text { get; set; }

        public Color? Color { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        internal abstract HorizontalAlignment Alignment { get; }

        public void Draw(PdfFormGraphicsPlatform graphics)
        {
            if (graphics == null)
                throw new System.ArgumentNullException(nameof(graphics));
            if (string.IsNullOrEmpty(Text) || Width <= 0 || Height <= 0)
                return;

            float x = Alignment == HorizontalAlignment.Left ? Inset : 0;
            float width = (float)Width - (Alignment == HorizontalAlignment.Center ? 0 : Inset);
            graphics.SaveState();
            graphics.FontColor = Color ?? Colors.Black;
            graphics.DrawString(Text, x, 0, width, (float)Height, Alignment, VerticalAlignment.Center);
            graphics.RestoreState();
        }
    }

    public class PdfFormLeftAlignment : PdfFormTextAlignment
    {
        internal override HorizontalAlignment Alignment => HorizontalAlignment.Left;
    }

    public class PdfFormCenterAlignment : PdfFormTextAlignment
    {
        internal override HorizontalAlignment Alignment => HorizontalAlignment.Center;
    }

    public class PdfFormRightAlignment : PdfFormTextAlignment
    {
        internal override HorizontalAlignment Alignment => HorizontalAlignment.Right;
    }
}
