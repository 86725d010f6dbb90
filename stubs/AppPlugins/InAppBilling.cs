// Stand-in for Plugin.InAppBilling (not served), the app's store: it answers unpaid. It holds no
// purchase and a purchase request returns null; only a test's own call to RecordPurchase puts a
// purchase in it. Every product asked for is listed, with no price known.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public enum PurchaseState
    {
        Unknown,
        Purchased,
        Canceled,
        Failed
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }
        public string Name { get; set; }
        public string LocalizedPrice { get; set; }
        public string CurrencyCode { get; set; }
        public long MicrosPrice { get; set; }
    }

    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }
        public PurchaseState State { get; set; }
        public string PurchaseToken { get; set; }
        public DateTime TransactionDateUtc { get; set; }
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync();
        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType);
    }

    public static class CrossInAppBilling
    {
        public static IInAppBilling Current { get; } = new InAppBillingImplementation();
    }

    public class InAppBillingImplementation : IInAppBilling
    {
        readonly List<(ItemType ItemType, InAppBillingPurchase Purchase)> purchases = new List<(ItemType, InAppBillingPurchase)>();

        /// <summary>For tests only: the store records a purchase of this item type.</summary>
        public void RecordPurchase(ItemType itemType, InAppBillingPurchase purchase)
        {
            lock (purchases)
                purchases.Add((itemType, purchase));
        }

        /// <summary>For tests only: the store forgets every purchase.</summary>
        public void ClearPurchases()
        {
            lock (purchases)
                purchases.Clear();
        }

        public Task<bool> ConnectAsync() => Task.FromResult(true);

        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
        {
            Console.WriteLine($"[store] products asked: {string.Join(", ", productIds)}");
            return Task.FromResult<IEnumerable<InAppBillingProduct>>(productIds.Select(id => new InAppBillingProduct { ProductId = id, Name = id }).ToList());
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            lock (purchases)
                return Task.FromResult<IEnumerable<InAppBillingPurchase>>(purchases.Where(p => p.ItemType == itemType).Select(p => p.Purchase).ToList());
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
        {
            Console.WriteLine($"[store] purchase asked: {productId}");
            lock (purchases)
                return Task.FromResult(purchases.Where(p => p.ItemType == itemType && p.Purchase.ProductId == productId).Select(p => p.Purchase).FirstOrDefault());
        }
    }
}
