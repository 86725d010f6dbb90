/*
 * Drives a subscription screen backed by Plugin.InAppBilling. Load fetches the weekly and yearly
 * subscription products, then checks the store's purchases to pick a SubscriptionState. If no
 * store subscription is active, it asks SubscriptionHelper about a subscription from the older
 * app. Depending on that expiry date, it either offers a migration price or tries to claim a
 * redeem purchase. The UI commands start purchases or a restore, and they report results through
 * MessagingCenter messages, analytics events and the bound properties. The busy flags IsLoading
 * and IsSubscribing are raised at the start of each flow and cleared in finally blocks, so the UI
 * is unblocked even after an error.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;

using Plugin.InAppBilling;
using System.Diagnostics;
using MenuMakerDesktop.Common;

namespace MenuMakerDesktop.ViewModels;

public class SubscriptionViewModel : BaseViewModel
{
    #region Fields

    /// <summary>
    /// Store product ids; LoadSubscription requests exactly these two, and ProductWeekly and
    /// ProductYearly are matched against them.
    /// </summary>
    const string WeeklyProductId = "menumaker.subscription.weekly";
    const string YearlyProductId = "menumaker.subscription.yearly";

    /// <summary>
    /// Shared billing connection from CrossInAppBilling.Current. Each flow calls ConnectAsync
    /// before querying or purchasing.
    /// </summary>
    readonly IInAppBilling _billing;
    PaymentInterval _selectedPaymentInterval;
    SubscriptionState _subscriptionState;
    InAppProductInfo _subscribedProduct;
    Command? _restoreSubscriptionCommand, _subscribeCommand, _closeCommand;
    Command<PaymentInterval>? _selectPaymentCommand;
    /// <summary>
    /// ProductDiscount stays null unless the older-app check in LoadSubscription finds a
    /// subscription, so the DISCOUNT and LIFETIME choices in Subscribe depend on that path.
    /// </summary>
    InAppProductInfo _productYearly,_productWeekly,_productDiscount;
    string _localizedPrice, _subscribedTitle;
    bool _isSubscribing, _isLoading;
    string _buttonText;




    #endregion


    #region Properties

    public PaymentInterval SelectedPaymentInterval
    {
        get => _selectedPaymentInterval;
        set { _ = SetProperty(ref _selectedPaymentInterval, value); }
    }

    public SubscriptionState SubscriptionState
    {
        get => _subscriptionState;
        set { _ = SetProperty(ref _subscriptionState, value); }
    }

    public InAppProductInfo SubscribedProduct
    {
        get => _subscribedProduct;
        // The setter reads _subscriptionState, so callers set SubscriptionState before assigning a
        // product, as Subscribe and MigrateSubscription do. For example, in Standard state a
        // product titled "Weekly" with DefaultPrice "$1.99" gives LocalizedPrice "Weekly ($1.99)".
        set
        {
            _ = SetProperty(ref _subscribedProduct, value);
            LocalizedPrice = value switch
            {
                not null when _subscriptionState is SubscriptionState.Standard => $"{value.Title} ({value.DefaultPrice})",
                _ => _localizedPrice
            };
            // A null product, or a state not listed here, keeps the current title unchanged.
            SubscribedTitle = value switch
            {
                not null when _subscriptionState is SubscriptionState.Subscribed && !value.IsLifetime => $"Your Plan ({value.Title})",
                not null when _subscriptionState is SubscriptionState.Subscribed && value.IsLifetime => $"Your Plan ({value.Title})",
                not null when _subscriptionState is SubscriptionState.Expired => $"Expired Plan ({value.Title})",
                _ => _subscribedTitle
            };
            // Only the Standard state with an interval other than LIFETIME shows "START TRIAL".
            // Every other combination shows "SUBSCRIBE".
            var btnText = _subscriptionState switch
            {
                SubscriptionState.Standard when !_selectedPaymentInterval.Equals(PaymentInterval.LIFETIME) => "START TRIAL",
                _ => "SUBSCRIBE"
            };

            // Writes the backing field through SetProperty instead of going through the ButtonText
            // setter.
            _ = SetProperty(ref _buttonText, btnText);
        }
    }

    public Command RestoreSubscriptionCommand
    {
        get => _restoreSubscriptionCommand;
        set { _ = SetProperty(ref _restoreSubscriptionCommand, value); }
    }

    public Command SubscribeCommand
    {
        get => _subscribeCommand;
        set { _ = SetProperty(ref _subscribeCommand, value); }
    }

    public Command CloseCommand
    {
        get => _closeCommand;
        set { _ = SetProperty(ref _closeCommand, value); }
    }

    public Command<PaymentInterval> SelectPaymentCommand
    {
        get => _selectPaymentCommand;
        set { _ = SetProperty(ref _selectPaymentCommand, value); }
    }

    public InAppProductInfo ProductYearly
    {
        get => _productYearly;
        set { _ = SetProperty(ref _productYearly, value); }
    }

    public InAppProductInfo ProductWeekly
    {
        get => _productWeekly;
        set { _ = SetProperty(ref _productWeekly, value); }
    }

    public InAppProductInfo ProductDiscount
    {
        get => _productDiscount;
        set { _ = SetProperty(ref _productDiscount, value); }
    }

    

    public string LocalizedPrice
    {
        get => _localizedPrice;
        set { _ = SetProperty(ref _localizedPrice, value); }
    }

    public string SubscribedTitle
    {
        get => _subscribedTitle;
        set { _ = SetProperty(ref _subscribedTitle, value); }
    }

    public bool IsSubscribing
    {
        get => _isSubscribing;
        set { _ = SetProperty(ref _isSubscribing, value); }
    }

    public bool IsLoading
    {
        get => _isLoading;
        set { _ = SetProperty(ref _isLoading, value); }
    }

    public string ButtonText
    {
        get => _buttonText;
        set { _ = SetProperty(ref _buttonText, value); }
    }

    #endregion


    #region Constructors

    public SubscriptionViewModel()
    {
        // The commands below are the only entry points the view binds to. Each one runs an async
        // void handler, so exceptions must be handled inside that handler.
        _billing = CrossInAppBilling.Current;
        RestoreSubscriptionCommand = new Command(RestoreSubscription);
        SubscribeCommand = new Command(Subscribe);
        CloseCommand = new Command(Close);
        SelectPaymentCommand = new Command<PaymentInterval>(SelectPayment);
    }

    #endregion

    #region Methods

    public void Load()
    {
        // Fire-and-forget: Load returns before products or state are known, and IsLoading tracks
        // the progress.
        LoadSubscription();
    }

    async void LoadSubscription() {
        IsLoading = true;
        try
        {
            //Check if in-app purchasing is available
            await _billing.ConnectAsync();
            // Both products are requested in one call. Each is looked up by id, and a product
            // missing from the store reply becomes null via ToProductInfo.
            var products = (await _billing.GetProductInfoAsync(ItemType.Subscription, WeeklyProductId, YearlyProductId)).ToList();
            ProductWeekly = ToProductInfo(products.FirstOrDefault(p => p.ProductId == WeeklyProductId));
            ProductYearly = ToProductInfo(products.FirstOrDefault(p => p.ProductId == YearlyProductId));

        var purchased = await _billing.GetPurchasesAsync(ItemType.Subscription);
        // Reconnects and fetches purchases again inside the helper. The purchases fetched on the
        // line above are not used further.
        bool hasActiveSubscription = await GetSubscriptionPurchaseActiveStatusAsync();

            if (hasActiveSubscription)
            {
                MessagingCenter.Send(this, MessageKeys.SubscriptionStatusChanged, true);
                SubscriptionState = SubscriptionState.Subscribed;
            }
            else
            {
                MessagingCenter.Send(this, MessageKeys.SubscriptionStatusChanged, false);

                // Item1 says whether the older app had a subscription; Item2 carries its user
                // data, including expdate.
                var oldAppSubscription = await SubscriptionHelper.OldApp_GetSubscriptioPurchaseStatusAsync();
                if(oldAppSubscription.Item1)
                {
                    var exdate = oldAppSubscription.Item2.expdate;
                    //Check if the subscription purchase is expired.
                    ProductDiscount = new InAppProductInfo(_productYearly.ProductId){
                        LocalizedPrice = _productYearly.LocalizedPrice
                    };

                    MessagingCenter.Send(this, MessageKeys.OldSubscriptionExpired, oldAppSubscription.Item2);
                    // Grace window of two days past the old expiry. For example, an expiry five
                    // days ago gives a cutoff three days ago, so DateTime.Now is later and the
                    // migration branch runs.
                    var appDate = exdate.AddDays(2);
                    if(DateTime.Now > appDate)
                    {
                        _productDiscount.DefaultPrice = "$2.99";
                        //Migrate subscription
                        SubscriptionState = SubscriptionState.Migrate;
                    }
                    else if(DateTime.Now <= appDate)
                    {
                        //Redeem free 3 months
                        await ClaimRedeemCode();
                    }
                    else
                    {
                        //Subscription date expired
                        SubscriptionState = SubscriptionState.Standard;
                    }
                }
                else{
                    // Tells listeners there is no older-app subscription by sending a null
                    // UserModel.
                    MessagingCenter.Send(this, MessageKeys.OldSubscriptionExpired, null as UserModel);
                    SubscriptionState = SubscriptionState.Standard;
                }
            }

        
        }
        catch (Exception ex)
        {
            // Any failure while loading is only written to debug output. The finally block still
            // clears IsLoading.
            System.Diagnostics.Debug.WriteLine(ex);
        }
        finally
        {
            IsLoading = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    async void SelectPayment(PaymentInterval paymentInterval)
    {
        // Ignores any interval other than weekly, yearly or lifetime, such as DISCOUNT, before the
        // busy flag is raised.
        if (paymentInterval is not (PaymentInterval.WEEKLY or PaymentInterval.YEARLY or PaymentInterval.LIFETIME)) return;
        IsSubscribing = true;

        try
        {
            switch (paymentInterval)
            {
                case PaymentInterval.WEEKLY:
                    // A null product here throws, and the empty catch below swallows it along with
                    // any error from RequestSubscription.
                    await AppInvoker.RequestSubscription(_productWeekly.ProductId);
                    break;
                case PaymentInterval.YEARLY:
                    await AppInvoker.RequestSubscription(_productYearly.ProductId);
                    break;
                // Lifetime requests the yearly product id.
                case PaymentInterval.LIFETIME:
                    await AppInvoker.RequestSubscription(_productYearly.ProductId);
                    break;
                default: break;
            }
        }
        catch { } // Ignore any exceptions thrown
        finally { IsSubscribing = false; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    async void Subscribe()
    {
        IsSubscribing = true;
        try
        {
            // Migration runs a separate purchase of the yearly product. MigrateSubscription is not
            // awaited, so the finally block here runs as soon as it is started.
            if(_subscriptionState == SubscriptionState.Migrate)
            {
                MigrateSubscription();
                return;
            }
            // DISCOUNT and LIFETIME both use the product built during loading. An unlisted
            // interval throws InvalidOperationException, which the catch below logs.
            var product = _selectedPaymentInterval switch
            {
                PaymentInterval.DISCOUNT => _productDiscount,
                PaymentInterval.WEEKLY => _productWeekly,
                PaymentInterval.YEARLY => _productYearly,
                PaymentInterval.LIFETIME => _productDiscount,
                _ => throw new InvalidOperationException(),
            };
            var currentProduct = product!;

            // A null purchase result leaves state and messages unchanged and only clears the busy
            // flag.
            var purchase = await _billing.PurchaseAsync(currentProduct.ProductId, ItemType.Subscription);
            if (purchase is not null)
            {
                // Records the store type before notifying listeners, so that code reacting to
                // SubscriptionStatusChanged can read it.
                Preferences.Set(TemplateConstants.SubscriptionType, (int)SubscriptionType.GooglePlay);

                SubscriptionState = SubscriptionState.Subscribed;
                SubscribedProduct = currentProduct;
                ShowMessage("Subscription is activated");
                MessagingCenter.Send(this, MessageKeys.ClosePopup);
                MenuMakerDesktop.Helpers.FlurryHelper.LogEvent(MenuMakerDesktop.Helpers.FlurryHelper.EventAppSubscribedSuccessfully);
                MessagingCenter.Send(this, MessageKeys.SubscriptionStatusChanged, true);
                ReportSubscriptionActivity(SubscriptionType.GooglePlay == 0 ? "GooglePlay" : "AppleStore", "Paying-Subscribed");
            }
            
            
        }
        catch (Exception ex)
        {
            Debug.WriteLine($"subscription error {ex}");
        }
        finally{IsSubscribing = false;}
        
        
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    async void RestoreSubscription()
    {
        IsLoading = true;
        try
        {
            // No catch is needed here: the status helper catches its own errors and returns false,
            // and the finally block still clears IsLoading.
            bool hasActiveSubscription = await GetSubscriptionPurchaseActiveStatusAsync();
            SubscriptionState = hasActiveSubscription ? SubscriptionState.Subscribed : SubscriptionState.Standard;
            MessagingCenter.Send(this, MessageKeys.SubscriptionStatusChanged, hasActiveSubscription);
            if (hasActiveSubscription)
                ShowMessage(MenuMakerDesktop.Resx.AppResources.ALERT_SUBSCRIPTION_SUCCESS);
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Converts the store's micros price to a decimal amount; for example, MicrosPrice 4990000
    /// gives Price 4.99. A null input returns null, so callers must check the product fields for
    /// null.
    /// </summary>
    static InAppProductInfo ToProductInfo(InAppBillingProduct product) => product == null ? null : new InAppProductInfo(product.ProductId)
    {
        Title = product.Name,
        LocalizedPrice = product.LocalizedPrice,
        CurrencyCode = product.CurrencyCode,
        Price = product.MicrosPrice / 1000000d
    };

    [MethodImpl(MethodImplOptions.NoInlining)]
    async void Close()
    {
        // Only sends ClosePopup, which the hosting view handles.
        MessagingCenter.Send(this, MessageKeys.ClosePopup);
    }

    async Task<bool> GetSubscriptionPurchaseActiveStatusAsync()
    {
        // Starts as false, so a connection or query failure reports "not subscribed" instead of
        // throwing.
        bool result = false;

        try
        {
            //Checkfor active subscription with google play
            await _billing.ConnectAsync();

            var purchases = await _billing.GetPurchasesAsync(ItemType.Subscription);

            foreach (var item in purchases)
            {
                // A purchase counts as active only when it is non-null, in the Purchased state and
                // has a non-empty token. One match is enough, and the loop never sets the result
                // back to false.
                if (item is not null && item.State == PurchaseState.Purchased && !string.IsNullOrEmpty(item.PurchaseToken))
                {
                    result = true;
                }
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Debug.WriteLine(ex);
        }

        return result;
    }

    async void MigrateSubscription()
    {
        // Does nothing when the yearly product failed to load; IsSubscribing is then reset only by
        // the caller's finally block.
        if(_productYearly != null)
        {
            try{
                var currentProduct = _productYearly;

                var purchase = await _billing.PurchaseAsync(currentProduct.ProductId, ItemType.Subscription);
                if (purchase is not null)
                {
                    Preferences.Set(TemplateConstants.SubscriptionType, (int)SubscriptionType.GooglePlay);
                    SubscriptionState = SubscriptionState.Subscribed;
                    // The purchase was made for the yearly id, so any other returned id falls back
                    // to the weekly product.
                    SubscribedProduct = purchase.ProductId == _productYearly.ProductId ? _productYearly : _productWeekly;
                    ShowMessage("Migration completed. Subscription is activated");
                    // Waits three seconds so the completion message stays visible before the popup
                    // closes.
                    await Task.Delay(3000);
                    MessagingCenter.Send(this, MessageKeys.ClosePopup);
                    MenuMakerDesktop.Helpers.FlurryHelper.LogEvent(MenuMakerDesktop.Helpers.FlurryHelper.EventAppSubscribedSuccessfully);
                    MessagingCenter.Send(this, MessageKeys.SubscriptionStatusChanged, true);
                    ReportSubscriptionActivity(SubscriptionType.GooglePlay == 0 ? "GooglePlay" : "AppleStore", "Migrate-Subscribed");
                }
            }
            catch(Exception ex)
            {
                Debug.WriteLine($"subscription error {ex}");
            }
            finally{IsSubscribing = false;}
        }
    }

    /// <summary>
    /// When no email is passed, uses the value stored under TemplateConstants.CreateEmailC8X3, or
    /// an empty string if nothing is stored. That value is passed to PurchaseAsync as the product
    /// id of an in-app purchase.
    /// </summary>
    async Task<bool> ClaimRedeemCode(string email=null)
{
    try
    {
        if (email == null)
            email = Preferences.Get(TemplateConstants.CreateEmailC8X3, string.Empty);
        
        await _billing.ConnectAsync();

        var redeemed = await _billing.PurchaseAsync(email, ItemType.InAppPurchase);

        // Returns true only on a non-null purchase result. A null result or an exception returns
        // false, and the finally block clears IsSubscribing in both cases.
        if (redeemed != null)
        {
            IsSubscribing = true;
            // Sets Subscribed before assigning SubscribedProduct, so the product setter builds the
            // "Your Plan" title.
            SubscriptionState = SubscriptionState.Subscribed;
            
            var currentProduct = _productYearly;
            SubscribedProduct = currentProduct;
            
            ShowMessage("Subscription is activated");
            MessagingCenter.Send(this, MessageKeys.ClosePopup);
            MenuMakerDesktop.Helpers.FlurryHelper.LogEvent(MenuMakerDesktop.Helpers.FlurryHelper.EventAppSubscribedSuccessfully);
            MessagingCenter.Send(this, MessageKeys.SubscriptionStatusChanged, true);
            // Here the store label comes from the running device platform: Android reports
            // GooglePlay, and every other platform reports AppleStore.
            ReportSubscriptionActivity(DeviceInfo.Platform == DevicePlatform.Android ? "GooglePlay" : "AppleStore", "Redeemed-Subscribed");
            return true;
        }
        else
        {
            Debug.WriteLine("Redeem code failed");
        }
        
        return false;
    }
    catch (Exception ex)
    {
        Debug.WriteLine(ex.Message);
    }
    finally
    {
        IsSubscribing = false;
    }
    
    return false;
}
#endregion

}
