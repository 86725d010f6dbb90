using System.ComponentModel;
using System.Diagnostics;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// EventArgs used when the image is being saved.
    /// </summary>
    public class ImageSavingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageSavingEventArgs"/> class.
        /// </summary>
        public ImageSavingEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageSavingEventArgs"/> class for an image
        /// saved to the file path, or else to the proposed file path.
        /// </summary>
        internal ImageSavingEventArgs(ImageFileType fileType, string? filePath, string? proposedFilePath)
        {
            this.fileType = fileType;
            this.filePath = filePath ?? proposedFilePath;
            this.fileName = Path.GetFileName(this.filePath);
        }

        /// <summary>
        /// Gets the saved image stream.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Stream? imageStream;

        /// <summary>
        /// A value indicating the file path.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string? filePath;

        /// <summary>
        /// A value indicating the file name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string? fileName;

        /// <summary>
        /// A value indicating the file type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ImageFileType fileType;

        /// <summary>
        /// A value indicating the compression quantity of the file.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float compressionQuality;

        /// <summary>
        /// Gets the saved image stream.
        /// </summary>
        public Stream ImageStream
        {
            // The null-forgiving operator hides that this is null until the library assigns it.
            // The setter is internal, so only the library supplies the stream.
            get
            {
                return imageStream!;
            }

            internal set
            {
                imageStream = value;
            }
        }

        /// <summary>
        /// Gets the file path of the saving image.
        /// </summary>
        public string FilePath
        {
            // Returns null, despite the non-nullable type, when never assigned. The setter is
            // public, so a handler can change the path it reports.
            get
            {
                return filePath!;
            }

            set
            {
                filePath = value;
            }
        }

        /// <summary>
        /// Gets the file name of the saving image.
        /// </summary>
        public string FileName
        {
            // Same nullability rule as FilePath, and handlers may change it.
            get
            {
                return fileName!;
            }

            set
            {
                fileName = value;
            }
        }

        /// <summary>
        /// Gets the expected file type of the saving image.
        /// </summary>
        public ImageFileType FileType
        {
            // Until assigned, this holds the enum's zero value.
            get
            {
                return fileType;
            }

            set
            {
                fileType = value;
            }
        }

        /// <summary>
        /// Gets the compression quality of the saving image.
        /// Compression Quality gets affected only for JPEG file type.
        /// </summary>
        public float CompressionQuality
        {
            // Stored with no range check. Per the summary, only the JPEG file type uses it.
            get
            {
                return compressionQuality;
            }

            set
            {
                compressionQuality = value;
            }
        }
    }

    /// <summary>
    /// EventArgs used when a toolbar item is selected.
    /// </summary>
    public class ToolbarItemSelectedEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Gets the selected toolbar item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ImageEditorToolbarItem? toolbarItem;

        /// <summary>
        /// Gets the selected toolbar item.
        /// </summary>
        public ImageEditorToolbarItem ToolbarItem
        {
            // Null until the library sets it. Cancel is inherited from CancelEventArgs.
            get
            {
                return toolbarItem!;
            }

            internal set
            {
                toolbarItem = value;
            }
        }
    }

    /// <summary>
    /// EventArgs used when the image is saved.
    /// </summary>
    public class ImageSavedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the editor that saved the image.
        /// </summary>
        internal SfImageEditor? SfImageEditor { get; set; }

        /// <summary>
        /// Gets the location where the file is saved. Used only for a windows platform.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string? location;

        /// <summary>
        /// Gets the location where the file is saved. Used only for a windows platform.
        /// </summary>
        public string Location
        {
            // Per the summary this is only set on Windows. Elsewhere it reads as null despite the
            // non-nullable type.
            get
            {
                return location!;
            }

            internal set
            {
                location = value;
            }
        }
    }
}
