using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
	internal partial class PageCountLabelView : Border, IThemeElement
	{
		#region Constructor
		internal PageCountLabelView()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
			this.Style = GetStyle("S_PdfViewer_PageCountLabelView");
			this.VerticalOptions = LayoutOptions.Fill;
			this.StyleId = "StyleIdPageCountLabelView";
			this.BackgroundColor = Colors.Transparent;
			DynamicResourceExt.SetStyle(this);
		}

		/// <summary>
		/// Sets the page number and returns it as string with format.
		/// </summary>
		/// <param name="pageNumber">Indicates the page number.</param>
		public void SetPageNumberLabelText(int pageNumber)
		{
			// Does nothing when the template has no label named "m_pagecontent" (for example
			// before the template is applied), and the number is not stored for a later retry.
			if (this.GetTemplateChild("m_pagecontent") is Label pageNumberLabel)
			{
				pageNumberLabel.Text = pageNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Sets the page count and returns it as string with format.
		/// </summary>
		/// <param name="pageCount">Indicates the page count.</param>
		public void SetPageCountLabelText(int pageCount)
		{
			if (this.GetTemplateChild("m_pagetotal") is Label pageCountLabel)
			{
				// The count carries a leading slash so the two labels read together as "12/40":
				// page 12 gives "12", count 40 gives "/40". Invariant culture keeps locale group
				// separators out, so 1234 stays "1234".
				pageCountLabel.Text = "/" + pageCount.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets the background color for page content control text block.
		/// </summary>
		internal Color PageCountLabelBackgroundColor
		{
			set
			{
				// Only the page-number label is coloured; the "m_pagetotal" label keeps its style
				// values.
				if (GetTemplateChild("m_pagecontent") is Label pageCountLabelText)
				{
					pageCountLabelText.BackgroundColor = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the text color for page content label text.
		/// </summary>
		internal Color PageCountLabelTextColor
		{
			set
			{
				if (GetTemplateChild("m_pagecontent") is Label pageCountLabelText)
				{
					pageCountLabelText.TextColor = value;
				}
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Applies the dynamic styles.
		/// </summary>
		private void ApplyDynamicStyles()
		{
			DynamicResourceExt.SetStyle(this);
			this.SetDynamicResource(VisualElement.WidthRequestProperty, "PageCountWidthRequest");
			this.SetDynamicResource(VisualElement.HeightRequestProperty, "PageCountHeightRequest");
			// Transparent is set again after the style is reapplied, as in InitializeComponent, so
			// a theme change leaves this view transparent.
			this.BackgroundColor = Colors.Transparent;
		}
		#endregion

		#region Theme management
		/// <inheritdoc/>
		/// <summary>
		/// To apply control theme.
		/// </summary>
		public void OnControlThemeChanged(string oldTheme, string newTheme)
		{
			// Both theme callbacks ignore the theme names and reapply the same resources.
			this.ApplyDynamicStyles();
		}
		/// <inheritdoc/>
		/// <summary>
		/// To apply common theme.
		/// </summary>
		/// <param name="oldTheme">The old theme.</param>
		/// <param name="newTheme">New theme.</param>
		public void OnCommonThemeChanged(string oldTheme, string newTheme)
		{
			this.ApplyDynamicStyles();
		}

		#endregion
	}
}
