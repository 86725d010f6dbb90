/*
 * Holds shared form sizes: list item height, check mark size and list-view height limits.
 */
namespace Syncfusion.Maui.PdfViewer
{
	internal class FormConstants
	{
		internal static double DefaultItemHeight = 25;
		internal static float DefaultCheckBoxCheckSize = 12.0f;
		internal static int MaxComboBoxListViewHeight = 175;
		internal static int MiniComboBoxListViewHeight = 50;
	}
}
