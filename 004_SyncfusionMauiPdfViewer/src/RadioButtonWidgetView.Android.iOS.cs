using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal class RadioButtonWidgetView : FormWidgetView
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RadioButtonWidgetView"/> class.
        /// </summary>
        /// <param name="widget">The widget.</param>
        internal RadioButtonWidgetView(FormWidget widget) : base(widget)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        internal void Dispose()
        {
            base.Dispose();
        }

        #endregion

        #region Override Methods

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            // The base draw runs first, so field bounds and font scale are current.
            base.OnDraw(canvas, dirtyRect);
            
            RadioButtonFormField radioButton = (Widget.Field as RadioButtonFormField)!;
            canvas.FillColor = Widget.Field.BackColor;
            // All radii come from Width only. For Width 20 the ring has radius 10 and the dot 5,
            // and half the border stroke falls outside the view.
            canvas.FillCircle((float)Width / 2, (float)Height / 2, (float)(Width / 2));
            canvas.StrokeColor = radioButton.BorderColor;
            canvas.StrokeSize = radioButton.BorderWidth;
            canvas.DrawCircle((float)Width / 2, (float)Height / 2, (float)Width / 2);
            // Each button of the group shows the dot when its own item is the field's selection.
            if (radioButton.SelectedItem == (Widget as RadioButtonWidget)!.Value)
            {
                canvas.FillColor = Widget.Field.ForeColor;
                canvas.FillCircle((float)Width / 2, (float)Height / 2, (float)(Width / 4));
                
            }
        }

        #endregion

        #region Internal Method
        
        internal override void OnFieldPropertyChanged(string propertyName)
        {
            // Selection and check changes repaint here; others go through the base handler.
            if (propertyName != null && 
                (propertyName == "IsSelected" || propertyName == "Checked"))               
            {
                InvalidateDrawable();
            }
            else
                base.OnFieldPropertyChanged(propertyName);
        }

        internal override void OnTap(Point tapPoint)
        {
            base.OnTap(tapPoint);
            if (Widget.Field.ReadOnly)
                return;
            if (Widget.Field.IsSelected)
                Focus();
            else
                Unfocus();
            // A tap only ever sets Checked and never clears it, so a checked button stays checked
            // on further taps. It selects this button's item in the field.
            if (!Widget.Field.Checked)
                Widget.Field.Checked = true;
            (Widget.Field as RadioButtonFormField)!.SelectedItem = (Widget as RadioButtonWidget)!.Value;
        }

        #endregion

    }
}
