namespace MenuMakerDesktop.Common
{
    /// <summary>
    /// Keep LocalizedPrice and Price describing the same amount in the same currency.
    /// </summary>
    public class InAppProductInfo
    {
        public string LocalizedPrice { set; private get; }
        public string CurrencyCode { set; private get; }
        public string ProductId { set; private get; }
        public string Title { set; private get; }
        public double Price { set; private get; }
    }
}
