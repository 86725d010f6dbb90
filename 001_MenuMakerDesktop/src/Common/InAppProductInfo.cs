/*
 * Describes one purchasable product: id, title, numeric and localized price, currency, default
 * price text and whether it is lifetime. The one-argument constructor fills only ProductId.
 */
namespace MenuMakerDesktop.Common
{
    public class InAppProductInfo
    {
        public string LocalizedPrice { get; set; }
        public string CurrencyCode { get; set; }
        public string ProductId { get; set; }
        public string Title { get; set; }
        public double Price { get; set; }
        public string DefaultPrice { get; set; }
        public bool IsLifetime { get; set; }

        public InAppProductInfo()
        {
        }

        public InAppProductInfo(string productId)
        {
            ProductId = productId;
        }
    }
}
