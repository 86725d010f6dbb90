/*
 * Extends the banner protocol with one required, write-only flag, delegateInterscrollerEffect.
 */
namespace RenviTra.Google.MobileAds;

using Foundation;
using ObjCRuntime;
using System.Diagnostics.CodeAnalysis;

[Protocol]
interface GADMediationInterscrollerAd : GADMediationAd, GADMediationBannerAd {
	[Abstract, Export ("delegateInterscrollerEffect")]
	bool DelegateInterscrollerEffect { set; }
}
