/*
 * Draws a PDF combo box form field and opens its drop-down list. For an editable, exported field
 * with items, each draw fills the background, adds a border when the field is selected or in edit
 * mode, and moves the field's ItemBounds so the list stays inside the viewer width and the current
 * page. It then paints the arrow and the label with the field's alignment. The label is taken from
 * SelectedItem on any field property change, or is set by the list view through LabelText. A tap
 * on a selected, editable field with items adds a ComboBoxListView to the viewer.
 */
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Graphics;
using System;

namespace Syncfusion.Maui.PdfViewer
{
    internal class ComboBoxWidgetView : FormWidgetView
    {
        #region Fields


        /// <summary>
        /// This path is built once in OnSizeAllocated: a downward triangle 8 units wide and 6 tall
        /// with its tip at (4,6). OnDraw uses it with the null-forgiving operator, so a size
        /// allocation must come before the first draw.
        /// </summary>
        PathF? trianglePath;
        /// <summary>
        /// Set only through IsInEditMode. It draws the border and lowers the arrow in the same way
        /// selection does.
        /// </summary>
        private bool isInEditMode;

        /// <summary>
        /// The ComboBox label text.
        /// </summary>
        private string labelText;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxWidgetView"/> class.
        /// </summary>
        /// <param name="widget">The widget.</param>
        internal ComboBoxWidgetView(FormWidget widget) : base(widget)
        {
        }

        #endregion

        #region internal properties

        /// <summary>
        /// ComboBoxListView sets this when an item's Text changes. The next field property change
        /// replaces it with SelectedItem if the two differ.
        /// </summary>
        internal string LabelText
        {
            set { labelText = value; }
        }

        internal bool IsInEditMode
        {
            set
            {
                isInEditMode = value;
            }            
        }
        #endregion

        #region methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
        }

        #endregion

        #region override methods

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Only the first allocation builds the path. Its coordinates are fixed, and it is
            // moved into place by a translate at draw time, so resizes can reuse it.
            if (trianglePath == null)
            {
                trianglePath = new PathF();
                // The path is the top edge from (0,0) to (8,0), then lines from the tip (4,6) back
                // to each top corner, then a close.
                trianglePath.AppendLine(new Point(0, 0), new Point((float)8.0, 0.0f));
                trianglePath.AppendLine(new Point(4.0f, 6.0f), new Point(0.0f, 0.0f));
                trianglePath.AppendLine(new Point(4.0f, 6.0f), new Point(8.0f, 0.0f));
                trianglePath.Close();
            }
        }
        internal override void OnFieldPropertyChanged(string propertyName)
        {
            // On any field property change, the label is taken from the field's SelectedItem and the view
            // repaints.
            if ((Widget.Field as ComboBoxFormField)!.SelectedItem != labelText)
                labelText = (Widget.Field as ComboBoxFormField)!.SelectedItem;

            InvalidateDrawable();
        }

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            var comboBoxField = (Widget.Field as ComboBoxFormField);
            canvas.FillColor = comboBoxField!.BackColor;
            canvas.FillRectangle(dirtyRect);

            // The arrow, border and list placement are drawn only for fields that are editable,
            // have an Items list and are not NoExport. Any other field gets only its background
            // and label.
            if(!comboBoxField.ReadOnly && comboBoxField.Items != null && !comboBoxField.IsNoExport)
            {
                float menuSize = 14.0f;
                // Parent must be a CalvaRo. When its first child is not a PdfViewerView, this is
                // null and the list bounds are left unchanged.
                PdfViewerView? pdfViewerView = ((this.Parent as CalvaRo)!.Children[0] as PdfViewerView);
                if (comboBoxField.Items.Count > 0 && (comboBoxField.IsSelected || isInEditMode))
                {
                    canvas.StrokeColor = comboBoxField.BorderColor;
                    canvas.StrokeSize = 1;
                    // The rectangle is inset by half a unit, so the 1-unit stroke falls inside the
                    // view.
                    canvas.DrawRectangle(dirtyRect.X + 0.5f, dirtyRect.Y + 0.5f, 
                        dirtyRect.Width - 1.0f, dirtyRect.Height - 1.0f);
                    if (pdfViewerView != null)
                    {
                        // If the view is wider than the viewer's unzoomed width, the list starts
                        // at the unzoomed horizontal scroll offset. Otherwise it starts at the X
                        // of the first visible bound. For example, an 800-wide viewer at zoom 2
                        // allows 400, so a 500-wide box uses a scroll X of 300 divided by 2, which
                        // is 150.
                        int leftPosition = (float)Width >
                       pdfViewerView.Bounds.Width
                       / pdfViewerView.Control.ZoomLevel ? (int)(pdfViewerView.scrollOffset.X / pdfViewerView.Control.ZoomLevel) :
                       (int)pdfViewerView.visibleBounds[0].Bounds.X;

                        // The list is placed just below the box: first visible Y, plus unzoomed
                        // scroll Y, plus field Y, plus the view height, minus 0.5, then truncated.
                        // For example, 100 + 200/2 - 0.5 + 40 + 20 = 259.5 becomes 259.
                        int topPosition = (int)(pdfViewerView.visibleBounds[0].Bounds.Y +
                            pdfViewerView.scrollOffset.Y / pdfViewerView.Control.ZoomLevel - 0.5f +
                            comboBoxField.Bounds.Y + Height);

                        // The field's bounds keep their X, Y and width, but their height is set to
                        // the 14-unit menu size.
                        comboBoxField.Bounds = new RectF(comboBoxField.Bounds.X, comboBoxField.Bounds.Y, comboBoxField.Bounds.Width, menuSize);
                        // The list height is 25 units (DefaultItemHeight) per item. For example, 4
                        // items give a height of 100.
                        comboBoxField.ItemBounds = new RectF(leftPosition, topPosition, comboBoxField.Bounds.Width, (float)(FormConstants.DefaultItemHeight * comboBoxField.Items.Count));
                        // When the list passes the viewer's unzoomed right edge, it is moved left
                        // by the overflow plus 1. For example, X 350 with width 100 against a
                        // limit of 400 gives an overflow of 50, so X becomes 299.
                        if (comboBoxField.ItemBounds.X + comboBoxField.ItemBounds.Width > pdfViewerView.Bounds.Width / pdfViewerView.Control.ZoomLevel)
                        {
                            double intersectLength = comboBoxField.ItemBounds.X + comboBoxField.ItemBounds.Width - pdfViewerView.Bounds.Width / pdfViewerView.Control.ZoomLevel;
                            comboBoxField.ItemBounds = new RectF((float)(comboBoxField.ItemBounds.X - intersectLength - 1.0f), comboBoxField.ItemBounds.Y,
                                comboBoxField.ItemBounds.Width, comboBoxField.ItemBounds.Height);
                        }
                        // When the list passes the bottom of the current page, it is moved up by
                        // the overflow, the menu size and 0.5, which puts it above the box. For
                        // example, Y 700 with height 100 against a page bottom of 750 gives 700 -
                        // 50 - 14 - 0.5 = 635.5, truncated to 635.
                        if (comboBoxField.ItemBounds.Y + comboBoxField.ItemBounds.Height > pdfViewerView.docLayout![(int)pdfViewerView.pageNumber].bound.Y +
                            pdfViewerView.docLayout[(int)pdfViewerView.pageNumber].bound.Height)
                        {
                            double intersectHeight = comboBoxField.ItemBounds.Y + (float)comboBoxField.ItemBounds.Height -
                                (pdfViewerView.docLayout[(int)pdfViewerView.pageNumber].bound.Y + pdfViewerView.docLayout[(int)pdfViewerView.pageNumber].bound.Height);
                            comboBoxField.ItemBounds = new RectF(comboBoxField.ItemBounds.X, (int)(comboBoxField.ItemBounds.Y - intersectHeight - menuSize - 0.5f),
                                comboBoxField.ItemBounds.Width, comboBoxField.ItemBounds.Height);
                        }
                    }
                }
                // The arrow's vertical position is half of (bottom minus 14), moved down 2 when
                // the field is selected or in edit mode. For a 30-tall rectangle at Y 0, that is
                // 8, or 10 when selected.
                double triangle_y = (dirtyRect.Y + dirtyRect.Height - menuSize) / 2 + 
                    (comboBoxField.IsSelected || isInEditMode ? 2 : 0);

                if ((this.Parent as CalvaRo)!.Handler!.PlatformView is not PdfViewerView)
                    canvas.FillColor = comboBoxField.BorderColor;
                else
                {
                    if (comboBoxField!.ReadOnly)
                        canvas.FillColor = Colors.Gray;
                    else
                        canvas.FillColor = comboBoxField.BorderColor;
                }
                // The arrow sits 8.524 in from the right edge. This Translate applies only to the
                // arrow and is restored before the label is drawn.
                canvas.SaveState();
                canvas.Translate((float)(dirtyRect.X + dirtyRect.Width - 8.524f), (float)triangle_y);
                canvas.FillPath(trianglePath!);
                canvas.RestoreState();
            }
            if(comboBoxField.IsSelected || !comboBoxField.IsSelected)
            {
                // Text Alignment
                PdfFormLeftAlignment leftAlignment = new PdfFormLeftAlignment();
                PdfFormCenterAlignment centerAlignment = new PdfFormCenterAlignment();
                PdfFormRightAlignment rightAlignment = new PdfFormRightAlignment();
                Color color = comboBoxField.ForeColor;

                if (labelText != null)
                {
                    if (!comboBoxField.ReadOnly)
                    {
                        // Right Alignment
                        if (comboBoxField!.TextAlignment == PdfTextAlignment.Right)
                        {
                            rightAlignment.Text = labelText;
                            rightAlignment.Color = color;
                            // Editable fields reserve 27 units on the right of the label for the
                            // arrow. Read-only fields, which draw no arrow, reserve only 7.
                            rightAlignment.Width = Width - 27;
                            rightAlignment.Height = Height;
                            // Every alignment path draws through the canvas as a
                            // PdfFormGraphicsPlatform.
                            rightAlignment.Draw((PdfFormGraphicsPlatform)canvas);
                        }
                        // Center Alignment
                        else if (comboBoxField.TextAlignment == PdfTextAlignment.Center)
                        {
                            centerAlignment.Text = labelText;
                            centerAlignment.Color = color;
                            centerAlignment.Width = Width - 27;
                            centerAlignment.Height = Height;
                            centerAlignment.Draw((PdfFormGraphicsPlatform)canvas);
                        }
                        // Left Alignment
                        else
                        {
                            leftAlignment.Text = labelText;
                            leftAlignment.Color = color;
                            leftAlignment.Width = Width - 27;
                            leftAlignment.Height = Height;
                            leftAlignment.Draw((PdfFormGraphicsPlatform)canvas);
                        }
                    }
                    else
                    {
                        // Right Alignment
                        if (comboBoxField.TextAlignment == PdfTextAlignment.Right)
                        {
                            rightAlignment.Text = labelText;
                            rightAlignment.Color = color;
                            rightAlignment.Width = Width - 7;
                            rightAlignment.Height = Height;
                            rightAlignment.Draw((PdfFormGraphicsPlatform)canvas);
                        }
                        // Center Alignment
                        else if (comboBoxField.TextAlignment == PdfTextAlignment.Center)
                        {
                            centerAlignment.Text = labelText;
                            centerAlignment.Color = color;
                            centerAlignment.Width = Width - 7;
                            centerAlignment.Height = Height;
                            centerAlignment.Draw((PdfFormGraphicsPlatform)canvas);
                        }
                        // Left Alignment
                        else
                        {
                            leftAlignment.Text = labelText;
                            leftAlignment.Color = color;
                            leftAlignment.Width = Width - 7;
                            leftAlignment.Height = Height;
                            leftAlignment.Draw((PdfFormGraphicsPlatform)canvas);
                        }
                    }
                    Initialize();
                }
            }
            // This undoes the fill settings, so later drawing starts from the
            // default state.
            canvas.ResetState();
        }

        /// <summary>
        /// Raises on tap.
        /// </summary>
        /// <param name="tapPoint">The tap point.</param>
        internal override void OnTap(Point tapPoint)
        {
            var comboBoxField = Widget.Field as ComboBoxFormField;
            CalvaRo? pdfViewer = this.Parent?.GetViewer();
            // Read-only fields never open the list.
            if (comboBoxField!.ReadOnly)
            {
                return;
            }
            // The list opens only when the field is selected, has at least one item and the viewer
            // has children. If the viewer's last child is already a ComboBoxListView, another tap
            // does not add a second list. A null Items list throws here.
            if (comboBoxField.IsSelected && comboBoxField.Items!.Count > 0 &&
                pdfViewer!.Children != null && 
                !(pdfViewer.Children[pdfViewer.Children.Count - 1] is ComboBoxListView))
            {
                ComboBoxListView comboListBoxView = new ComboBoxListView(this);
                // The list view is first sized to the whole viewer. On allocation,
                // ComboBoxListView narrows its own width to the field's ItemBounds width.
                comboListBoxView.WidthRequest = pdfViewer.Bounds.Width;
                comboListBoxView.HeightRequest = pdfViewer.Bounds.Height;
                comboBoxField.IsTapped = true;                
                pdfViewer.AddChildView(comboListBoxView);
            }
        }
        #endregion

        #region Dispose

        internal void Dispose()
        {
            // Forwards to FormWidgetView.Dispose, which detaches the field's PropertyChanged
            // handler.
            base.Dispose();
        }

        #endregion
    }
}
