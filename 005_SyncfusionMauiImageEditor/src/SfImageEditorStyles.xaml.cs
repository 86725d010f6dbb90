using System.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ImageEditor
{
	/// <summary>
	/// Represents the SfImageEditorStyles.
	/// </summary>
	public partial class SfImageEditorStyles : ResourceDictionary
	{
		/// <summary>
		/// Initializes a new instance of the SfImageEditorStyles class.
		/// </summary>
		public SfImageEditorStyles()
        {
			// Loads the resources declared in SfImageEditorStyles.xaml into this dictionary;
			// without it the dictionary stays empty.
			this.InitializeComponent();
		}
	}
}
