/*
 * Holds the values that one stamp item shows: its image stream, label text, border size and
 * selection border styling. Each setter that stores anything ignores null and unchanged values.
 * Once a field holds a value, it cannot be reset to null through its property.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.TabView;
using System.ComponentModel;
using System.IO;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents standard in stamps.
    /// </summary>
    /// <remarks>
    /// This class contains properties for stamps in PDF view.
    /// </remarks>
    internal class StandardStamps : INotifyPropertyChanged
    {
        #region Fields

        private Brush? selectionBorderColor;

        private double? selectionStrokeWidth;

        private string? labelText;

        private double? borderHeight;

        private double? borderWidth;
        
        private Stream? stampImageStream;

        #endregion

        #region Interface  Implementation

        /// <summary>
        /// Event raised when a property is changed on a component.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Setting a property stores the value but does not raise PropertyChanged. The stream and
        /// the label text can be read back; the other properties are write-only.
        /// </summary>
        public Stream? StampImageStream
        {
            get => this.stampImageStream;
            set
            {
                // The stream is compared by reference, and the replaced stream is not disposed
                // here, so whoever supplied it keeps ownership.
                if (value != null && value != this.stampImageStream)
                {
                    this.stampImageStream = value;
                }
            }
        }

        public string? LabelText
        {
            get => this.labelText;
            set
            {
                // Strings compare by value, so assigning equal text is a no-op.
                if (value != null && this.labelText != value)
                {
                    this.labelText = value;
                }
            }
        }

        public double? BorderWidth
        {
            set
            {
                // Example: with the field null, setting 40 stores 40; setting null afterwards is
                // skipped and 40 remains.
                if (value != null && this.borderWidth != value)
                {
                    this.borderWidth = value;
                }
            }
        }

        public double? BorderHeight
        {
            set
            {
                // Same rule as the width: a null or equal height is ignored.
                if (value != null && this.borderHeight != value)
                {
                    this.borderHeight = value;
                }
            }
        }

        public Color LabelTextColor{ 
            set
            {
            }
        }

        public Color BorderBackground
        {
            set
            {
            }
        }

        public Brush SelectionBorderColor
        {
            set
            {
                if (value != null && this.selectionBorderColor != value)
                {
                    this.selectionBorderColor = value;
                }
            }
        }

        public Color BorderColor
        {
            set
            {
            }
        }

        public double? SelectionStrokeWidth { 
            set
            {
                // Same rule as the border sizes: a null or equal stroke width is ignored.
                if(value != null && this.selectionStrokeWidth != value)
                {
                    this.selectionStrokeWidth = value;
                }
            }
        }

        #endregion
    }
}
