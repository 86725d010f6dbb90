namespace Syncfusion.Maui.PdfViewer
{
    public partial class AnnotationEventArgs
    {
        /// <summary>Arguments whose values are given by an initializer.</summary>
        internal AnnotationEventArgs()
        {
        }

        /// <summary>The number of the page the event is about, from 1.</summary>
        internal int PageNumber { get; set; }

        /// <summary>Where on the page, in page points.</summary>
        internal Syncfusion.Drawing.PointF Position { get; set; }
    }

    internal partial class AnnotationPropertyChangingEventArgs
    {
        /// <summary>The value before the change, when the property passes it.</summary>
        internal object OldValue { get; set; }

        /// <summary>The value after the change, when the property passes it.</summary>
        internal object NewValue { get; set; }
    }
}
