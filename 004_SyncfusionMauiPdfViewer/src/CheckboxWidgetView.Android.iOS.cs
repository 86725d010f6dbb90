/*
 * Draws a PDF check box form field. The background is filled with the field's back color, and when
 * the box is checked a mark in the field's style is drawn in its fore color. Changes to the
 * selection or check state repaint the view, and a tap flips the field's Checked value unless the
 * field is read-only. Mark sizes come from the dirty rectangle's height, so the marks assume a
 * square box.
 */
using System;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a class that is used to draw Check Box widget.
    /// </summary>
    internal class CheckboxWidgetView : FormWidgetView
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckboxWidgetView"/> class.
        /// </summary>
        /// <param name="widget">The widget.</param>
        internal CheckboxWidgetView(FormWidget widget) : base(widget)
        {
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// One mark is drawn per pass, chosen by the field's Style. Any style other than cross,
        /// diamond, circle, star or square falls back to a tick. Each helper draws nothing when the
        /// box is unchecked.
        /// </summary>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)             
        {         
            canvas.FillColor = Widget.Field.BackColor;
            canvas.FillRectangle(dirtyRect.X,dirtyRect.Y,
                dirtyRect.Width,dirtyRect.Height);
            if (Widget.Field.Style == CheckBoxStyle.Cross)
            {
                DrawCross(canvas, dirtyRect.X, dirtyRect.Y, dirtyRect.Height, Widget.Field.ForeColor);
            }
            else if (Widget.Field.Style == CheckBoxStyle.Diamond)
            {
                DrawDiamond(canvas, dirtyRect.X, dirtyRect.Y, dirtyRect.Height, Widget.Field.ForeColor);
            }
            else if (Widget.Field.Style == CheckBoxStyle.Circle)
            {
                // The circle is centered in the box, and its radius is half the width minus 1. For
                // example, a 20-wide box at the origin gives center (10,10) and radius 9.
                DrawCircle(canvas, new PointF(dirtyRect.X + dirtyRect.Width / 2, dirtyRect.Y + dirtyRect.Height / 2), dirtyRect.Width / 2 - 1, Widget.Field.ForeColor);
            }
            else if (Widget.Field.Style == CheckBoxStyle.Star)
            {
                DrawStar(canvas, dirtyRect.X, dirtyRect.Y, dirtyRect.Height, Widget.Field.ForeColor);
            }
            else if (Widget.Field.Style == CheckBoxStyle.Square)
            {
                DrawSquare(canvas, dirtyRect.X, dirtyRect.Y, dirtyRect.Height, Widget.Field.ForeColor);
            }
            else
                DrawCheck(canvas, dirtyRect.X, dirtyRect.Y, dirtyRect.Height, Widget.Field.ForeColor);
        }
        
        #endregion

        #region Private methods

        /// <summary>
        /// Every mark helper casts the field to CheckboxFormField with the null-forgiving operator,
        /// so another field type throws. Unchecked boxes draw only the background.
        /// </summary>
        private void DrawCircle(ICanvas canvas, PointF center, float radius, Color color)
        {
            if ((Widget.Field as CheckboxFormField)!.IsChecked)
            {                                
                canvas.FillColor = color; 
                // The arc's bounding square starts half a unit right of the circle's left edge and
                // sweeps a full 360 degrees. With center (10,10) and radius 9, the square is 18 by
                // 18 at (1.5,1).
                canvas.FillArc(center.X - radius + 0.5f, center.Y - radius, radius * 2, radius * 2, 0, 360, true);                
            }
        }

        private void DrawCheck(ICanvas canvas, float checkboxX, float checkboxY, float checkboxSize, Color color)
        {
            if ((Widget.Field as CheckboxFormField)!.IsChecked)
            {
                canvas.StrokeColor = color;
                // The tick is two 2-unit strokes through three points. For a 20-unit box at the
                // origin, the points are (5,10), (8,15) and (15,6.67).
                canvas.StrokeSize = 2;
                var points = new[]
                {
                    new PointF(checkboxX + checkboxSize / 4, checkboxY + checkboxSize / 2),
                    new PointF(checkboxX + checkboxSize / 2.5f, checkboxY + (checkboxSize * 3) / 4),
                    new PointF(checkboxX + checkboxSize * 3 / 4, checkboxY + checkboxSize / 3)
                };
                canvas.DrawLine(points[0], points[1]);
                canvas.DrawLine(points[1], points[2]);
            }
        }

        private void DrawCross(ICanvas canvas, float checkboxX, float checkboxY, float checkboxSize, Color color)
        {
            if ((Widget.Field as CheckboxFormField)!.IsChecked)
            {
                canvas.StrokeColor = color;
                canvas.StrokeSize = 2;
                // The two diagonals run between the 1/5 and 4/5 positions of the box. For a
                // 20-unit box at the origin, the strokes are (3,4) to (15,16) and (16,4) to
                // (3,16).
                var points = new[]
                {
                    //1/5 and 4/5 minus 1 for fitting to checkboxs size for android phone versions.
                    new PointF(checkboxX + checkboxSize / 5 - 1f, checkboxY + checkboxSize / 5),
                    new PointF(checkboxX + (checkboxSize * 4) / 5 - 1f, checkboxY + (checkboxSize * 4) / 5),                    
                    new PointF(checkboxX + (checkboxSize * 4) / 5, checkboxY + checkboxSize / 5),
                    new PointF(checkboxX + checkboxSize / 5 - 1f, checkboxY + (checkboxSize * 4) / 5)
                };
                canvas.DrawLine(points[0], points[1]);
                canvas.DrawLine(points[2], points[3]);
            }
        }

        private void DrawSquare(ICanvas canvas, float squareX, float squareY, float squareSize, Color color)
        {
            if ((Widget.Field as CheckboxFormField)!.IsChecked)
            {
                canvas.FillColor = color;
                canvas.FillRectangle(squareX, squareY, squareSize, squareSize);
            }
        }

        private void DrawStar(ICanvas canvas, float checkboxX, float checkboxY, float checkboxSize, Color color)
        {
            if ((Widget.Field as CheckboxFormField)!.IsChecked)
            {
                var center = new PointF(checkboxX + checkboxSize / 2, checkboxY + checkboxSize / 2);
                // The inner radius is 25% and the outer radius 80% of half the box. For a 20-unit
                // box, that gives 2.5 and 8.
                double innerRadius = checkboxSize / 2 * 0.25;
                double outerRadius = checkboxSize / 2 * 0.8;
                double innerAngle = System.Math.PI / 5;
                double outerAngle = System.Math.PI * 2 / 5;
                // The outer tips start at 3π/10 (54 degrees) and are 2π/5 (72 degrees) apart. Each
                // inner point sits π/5 (36 degrees) past its tip. Even array slots hold the tips
                // and odd slots the inner points.
                double startAngle = System.Math.PI * 3 / 10;
                var points = new PointF[10];
                for (int i = 0; i < 5; i++)
                {
                    double outerX = center.X + (float)(outerRadius * System.Math.Cos((outerAngle * i) + startAngle));
                    double outerY = center.Y + (float)(outerRadius * System.Math.Sin((outerAngle * i) + startAngle));
                    points[2 * i] = new PointF((float)outerX, (float)outerY);

                    double innerX = center.X + (float)(innerRadius * System.Math.Cos((outerAngle * i) + startAngle + innerAngle));
                    double innerY = center.Y + (float)(innerRadius * System.Math.Sin((outerAngle * i) + startAngle + innerAngle));
                    points[2 * i + 1] = new PointF((float)innerX, (float)innerY);
                }
                // The ten points are joined in array order and back to the first, which alternates
                // tip and notch to form the star outline.
                var path = new PathF();
                path.AppendLine(points[0], points[1]);
                path.AppendLine(points[1], points[2]);
                path.AppendLine(points[2], points[3]);
                path.AppendLine(points[3], points[4]);
                path.AppendLine(points[4], points[5]);
                path.AppendLine(points[5], points[6]);
                path.AppendLine(points[6], points[7]);
                path.AppendLine(points[7], points[8]);
                path.AppendLine(points[8], points[9]);
                path.AppendLine(points[9], points[0]);

                path.Close();
                canvas.FillColor = color;
                canvas.FillPath(path);
            }
        }

        private void DrawDiamond(ICanvas canvas, float checkboxX, float checkboxY, float checkboxSize, Color color)
        {
            if ((Widget.Field as CheckboxFormField)!.IsChecked)
            {
                var centerPoint = new PointF(checkboxX + (checkboxSize / 2), checkboxY + (checkboxSize / 2));
                // For an 18-unit box at the origin, the corners are (2,9), (9,11), (16,9) and
                // (9,2), inset by a ninth of the size.
                var topLeft = new PointF(checkboxX + (checkboxSize / 9), checkboxY + (checkboxSize / 2));
                var bottomLeft = new PointF(centerPoint.X, centerPoint.Y + (checkboxSize / 9));
                var bottomRight = new PointF(checkboxX + (checkboxSize - checkboxSize / 9), centerPoint.Y);
                var topRight = new PointF(centerPoint.X, checkboxY + (checkboxSize / 9));                
                var path = new PathF();
                path.AppendLine(topLeft, bottomLeft);
                path.AppendLine(bottomLeft, bottomRight);
                path.AppendLine(bottomRight, topRight);
                path.AppendLine(topRight, topLeft);
                path.Close();
                canvas.FillColor = color;
                canvas.FillPath(path);               
            }
        }

        #endregion

        #region Internal Method
        
        internal override void OnFieldPropertyChanged(string propertyName)
        {
            // Both branches end in a repaint, because the base handler also invalidates. A null
            // name goes to the base handler.
            if (propertyName != null && (propertyName == "IsSelected" || propertyName == "Checked"))               
            {
                InvalidateDrawable();
            }
            else
                base.OnFieldPropertyChanged(propertyName);
        }

        internal override void OnTap(Point tapPoint)
        {
            base.OnTap(tapPoint);
            // A read-only field still runs the base tap handler, but its focus and check state are
            // left unchanged.
            if (Widget.Field.ReadOnly)
                return;
            // Focus follows the field's IsSelected before the check state is flipped.
            if (Widget.Field.IsSelected)
                Focus();
            else
                Unfocus();
            Widget.Field.Checked = !Widget.Field.Checked;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        internal void Dispose()
        {            
            // This forwards to FormWidgetView.Dispose, which detaches the field handler and
            // suppresses finalization.
            base.Dispose();
        }


        #endregion
    }
}
