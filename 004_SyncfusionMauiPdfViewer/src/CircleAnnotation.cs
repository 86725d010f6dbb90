using Microsoft.Maui.Graphics;
namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The CircleAnnotation class represents a circular annotation that can be added to a PDF document. It is a subclass of the ShapeAnnotation class, which represents a shape annotation in the document.
    /// </summary>
    public class CircleAnnotation : ShapeAnnotation
    {
        /// <summary>
        /// Initializes a new instance of the CircleAnnotation.
        /// </summary>
        /// <param name="bounds">Represents the position and the size of the annotation.</param>
        internal CircleAnnotation(RectF bounds)
        {
            // Only the bounds are set; PageNumber keeps its default until assigned.
            this.Bounds = bounds;
        }

        /// <summary>
        /// Initializes a new instance of the CircleAnnotation.
        /// </summary>
        /// <param name="bounds">Represents the position and the size of the annotation.</param>
        /// <param name="pageNumber">Represents the number of the page to which the annotation is added.</param>
        public CircleAnnotation(RectF bounds, int pageNumber)
        {
            // Bounds and page number are both assigned through their properties.
            this.Bounds = bounds;
            this.PageNumber = pageNumber;

        }
    }
}
