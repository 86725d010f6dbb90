using System.Collections.Generic;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Compare old and new list.
    /// </summary>
    internal class CollectionUtils
    {
        /// <summary>
        /// Compare old and new list.
        /// </summary>
        /// <param name="oldItems">Old list.</param>
        /// <param name="newItems">New list.</param>
        /// <param name="addedItems">Added items.</param>
        /// <param name="removedItems">Remove items.</param>
        internal static void CompareLists(List<int> oldItems, List<int> newItems, out List<int> addedItems, out List<int> removedItems)
        {
            addedItems = new List<int>();
            removedItems = new List<int>();

            // Create a copy of the old and new lists to avoid modifying the original lists

            List<int> oldList = new List<int>(oldItems);
            // Copies are taken so the caller's lists are never changed.
            List<int> newList = new List<int>(newItems);

            // Iterate over the elements in both lists and remove any elements that exist in both lists

            for (int i = oldList.Count - 1; i >= 0; i--)
            {
                // Walking backwards keeps RemoveAt from shifting unvisited entries. Duplicates
                // pair off one for one: old [1,1,2] and new [1,3] give added [3] and removed
                // [1,2].
                if (newList.Contains(oldList[i]))
                {
                    newList.Remove(oldList[i]);
                    oldList.RemoveAt(i);
                }
            }

            // Add all elements remaining in the new list to the added items list

            foreach (int element in newList)
            {
                addedItems.Add(element);
            }

            // Add all elements remaining in the old list to the removed items list

            foreach (int element in oldList)
            {
                removedItems.Add(element);
            }
        }
    }
}
