using Syncfusion.Maui.Buttons;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf;
using Syncfusion.Drawing;
using System;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
using PdfGraphics = Syncfusion.Pdf.Graphics;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Core.Internals;
#if IOS || MACCATALYST
using Syncfusion.Maui.PdfViewer.Platforms.iOS;
#endif
#if ANDROID
using Syncfusion.Maui.PdfViewer.Platforms.Android;
#endif
#if WINDOWS
using Syncfusion.Maui.PdfViewer.Platforms.Windows;
#endif

namespace Syncfusion.Maui.PdfViewer
{
    ///<summary>
    /// Defines a class that contains helper properties for text selection end.
    ///</summary>
    internal partial class SelectionEndHelper
    {
        double zoomFactor;
        double rotation;
        Microsoft.Maui.Controls.Shapes.Path selectedEnd;
        TextInfoManager textInfoManager;
        readonly double pathSize = 42.66225;

        /// <summary>
        /// Gets or sets the start selection bubble object.
        /// </summary>
        internal Microsoft.Maui.Controls.Shapes.Path StartSelectionBubble;

        /// <summary>
        /// Gets or sets the end selection bubble object.
        /// </summary>
        internal Microsoft.Maui.Controls.Shapes.Path EndSelectionBubble;

        internal double PathSize
        {
            get
            {
                return pathSize;
            }
        }

        /// <summary>
        /// Gets or sets the Rotation.
        /// </summary>
        internal double Rotation
        {
            get
            {
                return rotation;
            }

            private set
            {
                rotation = value;
            }
        }

        bool isSelectionBubbleAdded;
        internal bool IsSelectionBubblesAdded
        {
            set
            {
                isSelectionBubbleAdded = value;
            }
        }

        internal Microsoft.Maui.Controls.Shapes.Path SelectedEnd
        {
            set
            {
                selectedEnd = value;
            }
        }

        internal SelectionEndHelper()
        {
            zoomFactor = 1;
            rotation = 0;
        }

        internal void AssignTextInfoManager(TextInfoManager _textInfoManager)
        {
            textInfoManager = _textInfoManager;
        }

        internal void SetRotateAndScale(PdfPageRotateAngle pageRotateAngle, double factor)
        {
            zoomFactor = factor;

            switch (pageRotateAngle)
            {
                case PdfPageRotateAngle.RotateAngle0:
                    Rotation = 0;
                    break;
                case PdfPageRotateAngle.RotateAngle90:
                    Rotation = 90;
                    break;
                case PdfPageRotateAngle.RotateAngle180:
                    Rotation = 180;
                    break;
                case PdfPageRotateAngle.RotateAngle270:
                    Rotation = 270;
                    break;
            }

            if (StartSelectionBubble != null)
            {
                RotateAndScale(StartSelectionBubble);
            }

            if (EndSelectionBubble != null)
            {
                RotateAndScale(EndSelectionBubble);
            }
        }

        internal void SetSelectionEndPosition(List<Microsoft.Maui.Graphics.Rect> selectedBounds)
        {
            var endBound = selectedBounds[selectedBounds.Count - 1];
            var adjustment = pathSize * zoomFactor;
            var adjustmentX = (adjustment / 3);
            var rotationAngle = Rotation;
            EndSelectionBubble.MaximumHeightRequest = (pathSize / 2) * zoomFactor;
            switch (rotationAngle)
            {
                case 0:
                    EndSelectionBubble.Margin = new Thickness((selectedEnd.X - adjustmentX), (endBound.Bottom - (adjustmentX / 2)), 0, 0);
                    break;
                case 90:
                    EndSelectionBubble.Margin = new Thickness((endBound.Right + (adjustmentX / 2)), (selectedEnd.Y - adjustmentX), 0, 0);
                    break;
                case 180:
                    EndSelectionBubble.Margin = new Thickness((selectedEnd.X - adjustmentX), (endBound.Top - adjustment) - (adjustmentX / 2), 0, 0);
                    break;
                case 270:
                    EndSelectionBubble.Margin = new Thickness((endBound.Left - adjustment) - (adjustmentX / 2), (selectedEnd.Y - adjustmentX), 0, 0);
                    break;
            }
        }

        internal void Reset()
        {
            selectedEnd = null;
        }
    }

    /// <summary>
    /// Represents the container for the text selection options.
    /// </summary>
    internal class TextSelectionOptions
    {
        string text;

        /// <summary>
        /// Gets or sets the text context menu item text.
        /// </summary>
        public string Text
        {
            set
            {
                text = value;
            }
        }
    }

    /// <summary>
    /// Represents the text selection settings.
    /// </summary>
    public class TextSelectionSettings
    {
        Microsoft.Maui.Graphics.Color highlightColor;

        /// <summary>
        /// Gets or sets the highlight color for selected text in the PDF.
        /// </summary>
        public Microsoft.Maui.Graphics.Color HighlightColor
        {
            set
            {
                highlightColor = value;
            }
        }
    }

    /// <summary>
    /// Event argument that is passed to the event when the PDF document's text is selected.
    /// </summary>
    public class TextSelectionChangedEventArgs : EventArgs
    {
        string selectedText;
        int pageNumber;
        bool handled;
        List<RectangleF> selectedTextLineBounds;

        /// <summary>
        /// Gets the selected text.
        /// </summary>
        public string SelectedText { get => selectedText; }

        /// <summary>
        /// Gets the page number in which the text is selected.
        /// </summary>
        public int PageNumber { get => pageNumber; }

        /// <summary>
        /// Gets or sets a value indicating whether the text selection is overridden.
        /// </summary>
        public bool Handled { set => handled = value; }

        /// <summary>
        /// Gets or sets the boundary of the selected text.
        /// </summary>
        public List<RectangleF> SelectedTextLineBounds
        {
            get
            {
                return selectedTextLineBounds;
            }
            internal set
            {
                selectedTextLineBounds = value;
            }
        }

        internal TextSelectionChangedEventArgs(string selectedText, int pageNumber)
        {
            this.selectedText = selectedText;
            this.pageNumber = pageNumber;
        }
    }

    /// <summary>
    /// Represents the event arguments for the signature path or text tapped.
    /// </summary>

    internal class ItemTappedEventArgs : EventArgs
    {
        internal string Item;
        public ItemTappedEventArgs(IView view)
        {
        }

        internal ItemTappedEventArgs(string item)
        {
            Item = item;
        }
    }

    internal class AnnotationButtonItem
    {
        string icon = "";
        string iconName = "";

        /// <summary> 
        /// Gets or sets the icon for annotation item options.
        /// </summary> 
        public string Icon { set => icon = value; }

        /// <summary> 
        /// Gets or sets the icon name for annotation item options.
        /// </summary> 
        public string IconName { set => iconName = value; }
    }
}
