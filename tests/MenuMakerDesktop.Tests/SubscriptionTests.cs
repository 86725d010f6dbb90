using MenuMakerDesktop.Common;
using MenuMakerDesktop.ViewModels;
using MenuMakerDesktop.Views;
using Plugin.InAppBilling;

namespace MenuMakerDesktop.Tests;

public class SubscriptionTests
{
    /// <summary>
    /// The store is static and shared by every app the tests start. Each test clears its purchases
    /// before and after, and a recorded purchase is what the app sees when it asks.
    /// </summary>
    static InAppBillingImplementation Store => (InAppBillingImplementation)CrossInAppBilling.Current;

    const string Weekly = "menumaker.subscription.weekly";
    const string Yearly = "menumaker.subscription.yearly";

    /// <summary>
    /// By default a purchase is Purchased, dated now.
    /// </summary>
    static InAppBillingPurchase Purchase(string productId, PurchaseState state = PurchaseState.Purchased, DateTime? date = null) =>
        new() { ProductId = productId, State = state, PurchaseToken = "token", TransactionDateUtc = date ?? DateTime.UtcNow };

    /// <summary>Opens the subscription page from the gallery's toolbar, as its user does.</summary>
    static async Task<(SubscriptionView Page, SubscriptionViewModel ViewModel, List<bool> Status)> OpenAsync(RunningApp app)
    {
        var status = new List<bool>();
        SubscriptionView page = null;
        await app.OnMainAsync(() =>
        {
            // Registered before the page opens, so even the first status message is collected, in
            // order.
            WeakReferenceMessengerT.Main.Register<bool>(status, MessageKeys.SubscriptionStatusChanged, status.Add);
            // ??= keeps the first SubscriptionView pushed.
            Application.Current.ModalPushed += (_, e) => page ??= e.Modal as SubscriptionView;
            var item = app.Gallery.ToolbarItems.First(i => i.Text == "SUBSCRIPTION");
            ((IMenuItemController)item).Activate();
        });
        // Waits for loading to end and for at least one status message.
        await app.WaitForAsync(() => page != null && !((SubscriptionViewModel)page.BindingContext).IsLoading && status.Count > 0);
        return (page, (SubscriptionViewModel)page.BindingContext, status);
    }

    [Fact]
    public async Task Unpaid_store_leaves_the_standard_plan_and_a_recorded_purchase_counts_as_subscribed()
    {
        Store.ClearPurchases();
        using (var app = await RunningApp.StartAsync())
        {
            var (page, vm, status) = await OpenAsync(app);
            Assert.Equal(SubscriptionState.Standard, await app.OnMainAsync(() => vm.SubscriptionState));
            // Exactly one status message, false, for a store with nothing bought.
            Assert.Equal(new[] { false }, status);
            Assert.Equal("START TRIAL", await app.OnMainAsync(() => page.FindByName<Button>("SubscribeButton").Text));
            Assert.Equal((Weekly, Yearly), await app.OnMainAsync(() => (vm.ProductWeekly.ProductId, vm.ProductYearly.ProductId)));
        }

        // Recorded before the start, so the second app finds it when it loads.
        Store.RecordPurchase(ItemType.Subscription, Purchase(Yearly));
        using (var app = await RunningApp.StartAsync())
        {
            var (_, vm, status) = await OpenAsync(app);
            Assert.Equal(SubscriptionState.Subscribed, await app.OnMainAsync(() => vm.SubscriptionState));
            Assert.Equal(new[] { true }, status);
        }
        Store.ClearPurchases();
    }

    [Fact]
    public async Task Choosing_a_plan_asks_the_store_and_subscribing_needs_the_stores_purchase()
    {
        Store.ClearPurchases();
        using var app = await RunningApp.StartAsync();
        var (_, vm, status) = await OpenAsync(app);

        await app.OnMainAsync(() => vm.SelectPaymentCommand.Execute(PaymentInterval.WEEKLY));
        // The trailing newline requires the weekly product to be the only one asked.
        await app.WaitForOutputAsync($"[store] products asked: {Weekly}\n");

        await app.OnMainAsync(() => { vm.SelectedPaymentInterval = PaymentInterval.WEEKLY; vm.SubscribeCommand.Execute(null); });
        await app.WaitForOutputAsync($"[store] purchase asked: {Weekly}");
        // The store was asked to buy, but it holds no purchase, so the plan stays Standard and no
        // subscription type is stored.
        await app.WaitForAsync(() => !vm.IsSubscribing);
        Assert.Equal(SubscriptionState.Standard, await app.OnMainAsync(() => vm.SubscriptionState));
        Assert.False(await app.OnMainAsync(() => Preferences.ContainsKey(TemplateConstants.SubscriptionType)));

        // With the purchase recorded, subscribing again succeeds and the page closes.
        Store.RecordPurchase(ItemType.Subscription, Purchase(Weekly));
        await app.OnMainAsync(() => vm.SubscribeCommand.Execute(null));
        await app.WaitForAsync(() => Shell.Current.Navigation.ModalStack.LastOrDefault() is not SubscriptionView);
        Assert.Equal(SubscriptionState.Subscribed, await app.OnMainAsync(() => vm.SubscriptionState));
        Assert.Equal(new[] { false, true }, status);
        // The stored type is the SubscriptionType enum value as an int, -1 when absent.
        Assert.Equal((int)SubscriptionType.GooglePlay, await app.OnMainAsync(() => Preferences.Get(TemplateConstants.SubscriptionType, -1)));
        Assert.Contains("Subscription is activated", app.Output);
        Assert.Contains("Your Plan (menumaker.subscription.weekly)", await app.OnMainAsync(() => vm.SubscribedTitle));
        Store.ClearPurchases();
    }

    [Fact]
    public async Task An_old_apps_lapsed_subscription_migrates_and_a_current_one_is_redeemed()
    {
        Store.ClearPurchases();
        // The old app's product was cancelled two years back, which puts the page in the Migrate
        // state with the discount product.
        Store.RecordPurchase(ItemType.Subscription, Purchase(SubscriptionHelper.OldAppProductId, PurchaseState.Canceled, DateTime.UtcNow.AddYears(-2)));
        using (var app = await RunningApp.StartAsync())
        {
            var (_, vm, _) = await OpenAsync(app);
            Assert.Equal(SubscriptionState.Migrate, await app.OnMainAsync(() => vm.SubscriptionState));
            Assert.Equal("$2.99", await app.OnMainAsync(() => vm.ProductDiscount.DefaultPrice));

            Store.RecordPurchase(ItemType.Subscription, Purchase(Yearly));
            await app.OnMainAsync(() => vm.SubscribeCommand.Execute(null));
            await app.WaitForAsync(() => vm.SubscriptionState == SubscriptionState.Subscribed);
            await app.WaitForOutputAsync("Migration completed. Subscription is activated");
        }

        Store.ClearPurchases();
        // Cancelled six months back, plus an in-app purchase whose product id is the e-mail stored
        // under CreateEmailC8X3. The e-mail is set after the start but before the page opens.
        Store.RecordPurchase(ItemType.Subscription, Purchase(SubscriptionHelper.OldAppProductId, PurchaseState.Canceled, DateTime.UtcNow.AddMonths(-6)));
        Store.RecordPurchase(ItemType.InAppPurchase, Purchase("user@example.com"));
        using (var app = await RunningApp.StartAsync())
        {
            await app.OnMainAsync(() => Preferences.Set(TemplateConstants.CreateEmailC8X3, "user@example.com"));
            var (_, vm, status) = await OpenAsync(app);
            await app.WaitForAsync(() => vm.SubscriptionState == SubscriptionState.Subscribed);
            // The first status message is false, and true follows once the redeem completes.
            await app.WaitForAsync(() => status.SequenceEqual(new[] { false, true }));
            Assert.Contains("Redeemed-Subscribed (AppleStore)", app.Output);
        }
        Store.ClearPurchases();
    }

    [Fact]
    public async Task Restore_takes_the_stores_answer_and_close_closes_the_page()
    {
        Store.ClearPurchases();
        using var app = await RunningApp.StartAsync();
        var (_, vm, status) = await OpenAsync(app);

        // Recorded after the page opened, so only Restore can pick it up.
        Store.RecordPurchase(ItemType.Subscription, Purchase(Yearly));
        await app.OnMainAsync(() => vm.RestoreSubscriptionCommand.Execute(null));
        await app.WaitForAsync(() => vm.SubscriptionState == SubscriptionState.Subscribed);
        Assert.Equal(new[] { false, true }, status);
        await app.WaitForOutputAsync("Your subscription is active.");

        await app.OnMainAsync(() => vm.CloseCommand.Execute(null));
        await app.WaitForAsync(() => Shell.Current.Navigation.ModalStack.LastOrDefault() is not SubscriptionView);
        Store.ClearPurchases();
    }
}
