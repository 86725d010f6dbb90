using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
using Syncfusion.Maui.PdfViewer.Internal;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
#if __IOS__|| IOS
using UIKit;
#endif

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a sticky note annotation.
    /// </summary>
    public class StickyNoteAnnotation : Annotation
    {
        private StickyNoteIcon icon;
        private string text;
        internal bool IsNewlyAdded;
        private EventHandler? focused;
        private EventHandler? unfocused;
        private bool isConfirmed;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StickyNoteAnnotation"/> class.
        /// </summary>
        /// <param name="pageNumber">Represents the page number in which the annotation needs to be added.</param>
        /// <param name="bounds">Represents the bounds of the annotation.</param>
        /// <param name="text">Represents the text in the annotation.</param>
        /// <param name="icon">The icon type of the sticky note annotation.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal StickyNoteAnnotation(int pageNumber, RectF bounds, string text, StickyNoteIcon icon)
        {
            this.PageNumber = pageNumber;
            this.bounds = bounds;
            this.text = text;
            this.icon = icon;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StickyNoteAnnotation"/> class.
        /// </summary>
        /// <param name="icon">Represents the icon type of the sticky note annotation.</param>
        /// <param name="text">Represents the text to be added as the contents of the annotation.</param>
        /// <param name="pageNumber">Represents the page number in which the annotation needs to be added.</param>
        /// <param name="position">Represents the annotation position where the annotation needs to be added.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StickyNoteAnnotation(StickyNoteIcon icon, string text, int pageNumber, PointF position)
        {
            this.PageNumber = pageNumber;
            this.text = text;
            this.icon = icon;
            // A note's icon is 20 points square.
            this.bounds = new RectF(position.X, position.Y, 20, 20);
        }

        #endregion
       
        #region Internal Properties

        /// <summary>
        /// Occurs when the sticky note annotation is focused.
        /// </summary>
        [SuppressMessage("Design", "XDIDE200:CustomEvents", Justification = "<Pending>")]
        internal event EventHandler Focused
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
              
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                
            }
        }

        /// <summary>
        /// Occurs when the sticky note annotation is unfocused.
        /// </summary>
        [SuppressMessage("Design", "XDIDE200:CustomEvents", Justification = "<Pending>")]
        internal event EventHandler Unfocused
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
               
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
               
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the sticky note annotation is confirmed.
        /// </summary>
        internal bool IsConfirmed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
              
            }
        }

        /// <summary>
        /// Gets or sets the path margin value.
        /// </summary>
        internal Point PathMargin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        /// <summary>
        /// Method used to set the text inside the native sticky note. 
        /// </summary>
        /// <param name="text">The text to set.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetText(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Method used to focus the native sticky note text and raise the focused event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Focus()
        {
           
        }

        /// <summary>
        /// Method used to unfocus the native sticky note text and raise the Unfocused event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Unfocus()
        {
          
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the text message of the sticky note annotation.
        /// </summary>
        public string Text
        {
            get => this.text;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text = value;
                this.OnPropertyChanged(nameof(Text));
            }
        }


        /// <summary>
        /// Gets or sets the icon of the sticky note annotation.
        /// </summary>
        public StickyNoteIcon Icon
        {
            get => this.icon;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.icon = value;
                this.OnPropertyChanged(nameof(Icon));
            }
        }

        /// <summary>
        /// Gets or sets the position of the sticky note annotation.
        /// </summary>
        public PointF Position
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
               
            }
        }

        /// <summary>
        /// Gets or sets the bounds of the sticky note annotation.
        /// </summary>
        internal RectF Bounds
        {
            get => this.bounds;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Bounds = value;
            }
        }

        #endregion
    }
}
