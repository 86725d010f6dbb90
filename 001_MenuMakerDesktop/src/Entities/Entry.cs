/*
 * Holds one menu row: a TypeSelection, free text, heading and item names with up to three price
 * strings each, a sort key, an image file name and column layout values kept as strings.
 */
using MenuMakerDesktop.ViewModels;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;


namespace MenuMakerDesktop.Entities
{
    public class Entry : INotifyPropertyChanged
    {
        public string Id { get; set; }
        public TypeSelection Type { get; set; }
        public string Text { get; set; }
        public string Heading { get; set; }
        public string HeadingPrice1 { get; set; }
        public string HeadingPrice2 { get; set; }
        public string HeadingPrice3 { get; set; }
        public string Item { get; set; }
        public string ItemDescription { get; set; }
        public string ItemPrice1 { get; set; }
        public string ItemPrice2 { get; set; }
        public string ItemPrice3 { get; set; }
        /// <summary>
        /// Integer order key; nothing here keeps the values unique.
        /// </summary>
        public int Sort { get; set; }
        public string ImageFileName { get; set; }
        /// <summary>
        /// Stored as text, like the prices, so no numeric range is enforced here.
        /// </summary>
        public string ColumnCount { get; set; }
        public string ItemColumnPosition { get; set; }
        //used in cards
        public string Title => Heading;
        //because we need color for type
        public string TypeText => Type.ToString();

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
