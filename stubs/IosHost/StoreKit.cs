// Stand-in for StoreKit's review request (SKStoreReviewController), host side: the host has no
// store, so the request is printed.
using System;
using System.Threading.Tasks;
using UIKit;

namespace IntentsAPI
{
    public static class SKStoreReviewController
    {
        public static Task RequestReviewAsync(UIWindowScene windowScene)
        {
            Foundation.NSRunLoop.Main?.Output.WriteLine("[store] review requested");
            return Task.CompletedTask;
        }
    }
}
