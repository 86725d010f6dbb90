using Plugin.InAppBilling;

namespace MenuMakerDesktop.Common
{
    /// <summary>The user of the old app, as far as its subscription tells.</summary>
    public class UserModel
    {
        public DateTime expdate { get; set; }
    }

    public static class SubscriptionHelper
    {
        /// <summary>The yearly subscription of the old app, kept in the same store.</summary>
        public const string OldAppProductId = "menumaker.yearly";

        /// <summary>Whether the store knows a subscription of the old app, and when it runs out.</summary>
        public static async Task<(bool, UserModel)> OldApp_GetSubscriptioPurchaseStatusAsync()
        {
            await CrossInAppBilling.Current.ConnectAsync();
            var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.Subscription);
            var oldPurchase = purchases.Where(p => p?.ProductId == OldAppProductId).OrderByDescending(p => p.TransactionDateUtc).FirstOrDefault();
            return oldPurchase == null
                ? (false, null)
                : (true, new UserModel { expdate = oldPurchase.TransactionDateUtc.AddYears(1) });
        }
    }

    public static class AppInvoker
    {
        /// <summary>Asks the store for the subscription product.</summary>
        public static async Task RequestSubscription(string productId)
        {
            await CrossInAppBilling.Current.ConnectAsync();
            await CrossInAppBilling.Current.GetProductInfoAsync(ItemType.Subscription, productId);
        }
    }
}
