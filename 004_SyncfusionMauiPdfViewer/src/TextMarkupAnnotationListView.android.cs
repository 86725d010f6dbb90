using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.PdfViewer;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// List of text markup annotation types. It implements IThemeElement so control and common
    /// theme changes reach it.
    /// </summary>
    internal class TextMarkupAnnotationListView : ContentView, IThemeElement
    {
        #region Constructors

        public TextMarkupAnnotationListView(CalvaRo pdfviewer)
        {
            // Styling is applied in the constructor, so the list starts with the theme colours in
            // effect at creation.
            ApplyDynamicStyles();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Event is executed while a property of the list view is changed.
        /// </summary>
        /// <param name="sender">The Source of the event.</param>
        /// <param name="e">Arguements for the event.</param>   
        private void TextMarkupAnnotationListView_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Method to initialize the component
        /// </summary>     
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Event is executed while the itemtapped happens.
        /// </summary>
        /// <param name="sender">The Source of the event.</param>
        /// <param name="e">Arguements for the event.</param>  
        private void SfListView_ItemTapped(object? sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
        }

        /// <summary>
        /// Method is used to dispose the itemtap event.
        /// </summary>      
        internal void DisposeItem()
        {
        }

        /// <summary>
        /// Method is used to remove the item highlight.
        /// </summary> 
        internal void DisappearHighlight()
        {
        }

        /// <summary>
        /// A property for the text markup annotation list view background color.
        /// </summary>
        internal Color TextMarkupAnnotationListViewBackgroundColor
        {
            // Write-only: there is no getter, so none of these list colours can be read back
            // through their properties.
            set
            {
            }
        }

        /// <summary>
        /// A property for the text markup annotation list view text color.
        /// </summary>
        internal Color TextMarkupAnnotationListViewTextColor
        {
            set
            {
            }
        }

        /// <summary>
        /// A property for the text markup annotation list view hover color.
        /// </summary>
        internal Color TextMarkupAnnotationListViewHoverColor
        {
            set
            {
            }
        }

        /// <summary>
        /// Sets the click event color of the text markup annotation list view.
        /// </summary>
        internal Color TextMarkupAnnotationListViewPressedColor
        {
            set
            {
            }
        }

        /// <summary>
        ///  Method that applies dynamic styles for the text markup annotation list view based on the theme.
        /// </summary>
        private void ApplyDynamicStyles()
        {
        }

        /// <summary>
        /// Method to handle the control theme changed event.
        /// </summary>
        /// <param name="oldTheme">The oldtheme.</param>
        /// <param name="newTheme">The newtheme.</param>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        /// <summary>
        /// Method to handle the common theme changed event.
        /// </summary>
        /// <param name="oldTheme">The oldtheme.</param>
        /// <param name="newTheme">The newtheme.</param>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        #endregion
    }
}
