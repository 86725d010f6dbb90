using CoreAnimation;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {
	// @interface GADInitializationStatus : NSObject <NSCopying>
	[BaseType (typeof(NSObject))]
	public interface GADInitializationStatus : INSCopying
	{
		// @property (readonly, copy, nonatomic) NSDictionary<NSString *,GADAdapterStatus *> * _Nonnull adapterStatusesByClassName;
		[Export ("adapterStatusesByClassName")]
		NSDictionary<NSString, GADAdapterStatus> AdapterStatusesByClassName { get; }
	}
}
