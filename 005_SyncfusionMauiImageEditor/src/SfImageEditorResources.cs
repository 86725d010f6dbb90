using System.Globalization;
using Syncfusion.Maui.Core.Localization;
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.ImageEditor
{
	/// <summary>
	/// Represents the SfImageEditorResources class.
	/// </summary>
	public class SfImageEditorResources : LocalizationResourceAccessor
	{
		#region CultureInfo

		/// <summary>
		/// Gets the CultureInfo for SfImageEditorResources.
		/// </summary>
		internal static CultureInfo? CultureInfo { [MethodImpl(MethodImplOptions.NoInlining)] get; } = CultureInfo.InstalledUICulture;
		#endregion
	}
}
