using Microsoft.Maui.Layouts;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the stamp type.
    /// </summary>
    public enum StampType
    {
        /// <summary>
        /// Stamp that says "Approved."
        /// </summary>
        Approved,
        /// <summary>
        /// Stamp that says "As Is."
        /// </summary>
        AsIs,
        /// <summary>
        /// Stamp that says "Confidential."
        /// </summary>
        Confidential,
        /// <summary>
        /// Stamp that says "Departmental."
        /// </summary>
        Departmental,
        /// <summary>
        /// Stamp that says "Draft."
        /// </summary>
        Draft,
        /// <summary>
        /// Stamp that says "Experimental."
        /// </summary>
        Experimental,
        /// <summary>
        /// Stamp that says "Expired."
        /// </summary>
        Expired,
        /// <summary>
        /// Stamp that says "Final."
        /// </summary>
        Final,
        /// <summary>
        /// Stamp that says "ForComment."
        /// </summary>
        ForComment,
        /// <summary>
        /// Stamp that says "For Public Release."
        /// </summary>
        ForPublicRelease,
        /// <summary>
        /// Stamp that says "Not Approved."
        /// </summary>
        NotApproved,
        /// <summary>
        /// Stamp that says "Not For Public Release."
        /// </summary>
        NotForPublicRelease,
        /// <summary>
        /// Stamp that says "Sold."
        /// </summary>
        Sold,
        /// <summary>
        /// Stamp that says "Top Secret."
        /// </summary>
        TopSecret,
        /// <summary>
        /// Stamp that says "Completed."
        /// </summary>
        Completed,
        /// <summary>
        /// Stamp that says "Void."
        /// </summary>
        Void,
        /// <summary>
        /// Stamp that says "Information Only."
        /// </summary>
        InformationOnly,
        /// <summary>
        /// Stamp that says "Preliminary Results."
        /// </summary>
        PreliminaryResults,
        /// <summary>
        /// Marks a new stamp that goes with the standard stamps rather than the custom ones.
        /// </summary>
        Standard
    }

}
