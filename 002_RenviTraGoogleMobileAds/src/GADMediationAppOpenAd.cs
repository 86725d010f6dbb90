/*
 * Binds an app open ad protocol that adds one required call, presenting from a view controller, on
 * top of GADMediationAd. It also binds a configuration class registered under its Objective-C
 * name, whose only members are constructors.
 */
namespace RenviTra.Google.MobileAds;

using Foundation;
using ObjCRuntime;
using System.ComponentModel;
using UIKit;

[Protocol]
interface GADMediationAppOpenAd : GADMediationAd {
	[Abstract, Export ("presentFromViewController:")]
	void PresentFromViewController (UIViewController viewController);
}

/// <summary>The base class for AdMob app open ad configurations.</summary>
[Register ("GADMediationAppOpenAdConfiguration", true)]
public unsafe class GADMediationAppOpenAdConfiguration : GADMediationAdConfiguration {
	[EditorBrowsable (EditorBrowsableState.Advanced)]
	[Export ("init")]
	public GADMediationAppOpenAdConfiguration ()
	{
	}

	[EditorBrowsable (EditorBrowsableState.Advanced)]
	protected GADMediationAppOpenAdConfiguration (NSObjectFlag t) : base (t)
	{
	}

	/// <summary>
	/// Wraps a native object that already exists, identified by its handle, instead of creating a
	/// new one.
	/// </summary>
	[EditorBrowsable (EditorBrowsableState.Advanced)]
	protected internal GADMediationAppOpenAdConfiguration (NativeHandle handle) : base (handle)
	{
	}
}
