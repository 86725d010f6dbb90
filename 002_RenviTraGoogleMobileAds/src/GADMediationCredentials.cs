/*
 * Binds a registered Objective-C credentials class that exposes an ad format and a settings
 * dictionary keyed by NSString. Both properties are getter-only exports, and the protected
 * constructors pass their argument to NSObject.
 */
using System.ComponentModel;
using Foundation;

namespace RenviTra.Google.MobileAds
{
	[Register ("GADMediationCredentials", true)]
	public class GADMediationCredentials : NSObject
	{
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public GADMediationCredentials ()
		{
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected GADMediationCredentials (Foundation.NSObjectFlag t) : base (t)
		{
		}

		/// <summary>
		/// Wraps a native credentials object that already exists, identified by its handle.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal GADMediationCredentials (ObjCRuntime.NativeHandle handle) : base (handle)
		{
		}

		[Export ("format")]
		public virtual GADAdFormat Format { get; }

		[Export ("settings")]
		public virtual NSDictionary<NSString, NSObject> Settings { get; }
	}
}
