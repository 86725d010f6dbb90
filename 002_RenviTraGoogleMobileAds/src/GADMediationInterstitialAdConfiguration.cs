/*
 * Binds the interstitial ad configuration class under its Objective-C name. It declares nothing
 * beyond constructors, so it adds no members to GADMediationAdConfiguration. The NSObjectFlag and
 * NativeHandle constructors forward their argument to that base.
 */
using System.ComponentModel;
using Foundation;
using ObjCRuntime;

namespace RenviTra.Google.MobileAds {
	/// <summary>The base class for AdMob interstitial ad configurations.</summary>
	[Register ("GADMediationInterstitialAdConfiguration", true)]
	public class GADMediationInterstitialAdConfiguration : GADMediationAdConfiguration {
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public GADMediationInterstitialAdConfiguration ()
		{
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected GADMediationInterstitialAdConfiguration (NSObjectFlag t) : base (t)
		{
		}

		/// <summary>
		/// Wraps a native configuration object that already exists, identified by its handle.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal GADMediationInterstitialAdConfiguration (NativeHandle handle) : base (handle)
		{
		}

	}
}
