namespace RenviTra.Google.MobileAds;

using Foundation;
using ObjCRuntime;
using System.ComponentModel;
using UIKit;

/// <summary>The base class for AdMob banner ad configurations.</summary>
[Register ("GADMediationBannerAdConfiguration", true)]
public unsafe class GADMediationBannerAdConfiguration : GADMediationAdConfiguration {
	/// <summary>
	/// Hidden from normal IntelliSense listings, like the other constructors here.
	/// </summary>
	[EditorBrowsable (EditorBrowsableState.Advanced)]
	[Export ("init")]
	public GADMediationBannerAdConfiguration ()
	{
	}

	/// <summary>
	/// Skips native init so a subclass can run its own initializer.
	/// </summary>
	[EditorBrowsable (EditorBrowsableState.Advanced)]
	protected GADMediationBannerAdConfiguration (NSObjectFlag t) : base (t)
	{
	}

	/// <summary>
	/// Wraps an existing native object by its handle rather than creating one.
	/// </summary>
	[EditorBrowsable (EditorBrowsableState.Advanced)]
	protected internal GADMediationBannerAdConfiguration (NativeHandle handle) : base (handle)
	{
	}

	/// <summary>The requested ad size.</summary>
	///      <value>The requested ad size as a <see cref="T: RenviTra.Google.MobileAds.AdSize" />.</value>
	// @property (nonatomic, readonly) GADAdSize adSize;
	[Export ("adSize")]
	public virtual AdSize AdSize { get; }
}
