using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using CoreFoundation;
using ObjCRuntime;
using Foundation;
using RenviTra.Google.MobileAds;

namespace ObjCRuntime {
	[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
	static class Trampolines {
		[UserDelegateType (typeof (GADAdInspectorCompletionHandler))]
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DGADAdInspectorCompletionHandler (IntPtr block, NativeHandle arg0);

		internal static class SDGADAdInspectorCompletionHandler {
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (GADAdInspectorCompletionHandler))]
			static internal void Invoke (IntPtr block, NativeHandle arg0)
			{
				var del = BlockLiteral.GetTarget<GADAdInspectorCompletionHandler> (block);
				if (del is not null)
					del ((NSError) Runtime.GetNSObject (arg0)!);
			}
		}

		[UserDelegateType (typeof (GADAppOpenAdLoadCompletionHandler))]
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DGADAppOpenAdLoadCompletionHandler (IntPtr block, NativeHandle arg0, NativeHandle arg1);


		internal static class SDGADAppOpenAdLoadCompletionHandler {
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (GADAppOpenAdLoadCompletionHandler))]
			static internal void Invoke (IntPtr block, NativeHandle arg0, NativeHandle arg1)
			{
				var del = BlockLiteral.GetTarget<GADAppOpenAdLoadCompletionHandler> (block);
				if (del is not null)
					del ((GADAppOpenAd) Runtime.GetNSObject (arg0)!, (NSError) Runtime.GetNSObject (arg1)!);
			}
		}

		[UserDelegateType (typeof (GADInitializationCompletionHandler))]
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DGADInitializationCompletionHandler (IntPtr block, NativeHandle arg0);


		internal static class SDGADInitializationCompletionHandler {
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (GADInitializationCompletionHandler))]
			static internal void Invoke (IntPtr block, NativeHandle arg0)
			{
				var del = BlockLiteral.GetTarget<GADInitializationCompletionHandler> (block);
				if (del is not null)
					del ((GADInitializationStatus) Runtime.GetNSObject (arg0)!);
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (GADMediationAdapterSetUpCompletionBlock))]
		internal delegate void DGADMediationAdapterSetUpCompletionBlock (IntPtr block, NativeHandle err);


		internal static class SDGADMediationAdapterSetUpCompletionBlock {
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (GADMediationAdapterSetUpCompletionBlock))]
			static internal void Invoke (IntPtr block, NativeHandle err)
			{
				var del = BlockLiteral.GetTarget<GADMediationAdapterSetUpCompletionBlock> (block);
				if (del is not null)
					del ((NSError?) Runtime.GetNSObject (err));
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (GADMediationAppOpenLoadCompletionHandler))]
		internal delegate NativeHandle DGADMediationAppOpenLoadCompletionHandler (IntPtr block, NativeHandle ad, NativeHandle err);

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (GADMediationBannerLoadCompletionHandler))]
		internal delegate NativeHandle DGADMediationBannerLoadCompletionHandler (IntPtr block, NativeHandle ad, NativeHandle err);

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (GADMediationInterscrollerAdLoadCompletionHandler))]
		internal delegate NativeHandle DGADMediationInterscrollerAdLoadCompletionHandler (IntPtr block, NativeHandle ad, NativeHandle err);

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (GADMediationInterstitialLoadCompletionHandler))]
		internal delegate NativeHandle DGADMediationInterstitialLoadCompletionHandler (IntPtr block, NativeHandle ad, NativeHandle err);

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (GADMediationNativeLoadCompletionHandler))]
		internal delegate NativeHandle DGADMediationNativeLoadCompletionHandler (IntPtr block, NativeHandle ad, NativeHandle err);

		[UserDelegateType (typeof (GADMediationRewardedLoadCompletionHandler))]
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate NativeHandle DGADMediationRewardedLoadCompletionHandler (IntPtr block, NativeHandle ad, NativeHandle err);

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (GADNativeAdCustomClickHandler))]
		internal delegate void DGADNativeAdCustomClickHandler (IntPtr block, NativeHandle arg0);


		internal static class SDGADNativeAdCustomClickHandler {
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (GADNativeAdCustomClickHandler))]
			static internal void Invoke (IntPtr block, NativeHandle arg0)
			{
				var del = BlockLiteral.GetTarget<GADNativeAdCustomClickHandler> (block);
				if (del is not null)
					del (CFString.FromHandle (arg0)!);
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (GADPaidEventHandler))]
		internal delegate void DGADPaidEventHandler (IntPtr block, NativeHandle arg0);


		internal static class SDGADPaidEventHandler {
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (GADPaidEventHandler))]
			static internal void Invoke (IntPtr block, NativeHandle arg0)
			{
				var del = BlockLiteral.GetTarget<GADPaidEventHandler> (block);
				if (del is not null)
					del ((GADAdValue) Runtime.GetNSObject (arg0)!);
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (GADQueryInfoCreationCompletionHandler))]
		internal delegate void DGADQueryInfoCreationCompletionHandler (IntPtr block, NativeHandle arg0, NativeHandle arg1);


		internal static class SDGADQueryInfoCreationCompletionHandler {
			internal static unsafe delegate* unmanaged<IntPtr, NativeHandle, NativeHandle, void> Handler => &Invoke;
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (GADQueryInfoCreationCompletionHandler))]
			static internal void Invoke (IntPtr block, NativeHandle arg0, NativeHandle arg1)
			{
				var del = BlockLiteral.GetTarget<GADQueryInfoCreationCompletionHandler> (block);
				if (del is not null)
					del ((GADQueryInfo?) Runtime.GetNSObject (arg0), (NSError?) Runtime.GetNSObject (arg1));
			}
		}

		[UserDelegateType (typeof (GADRTBSignalCompletionHandler))]
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DGADRTBSignalCompletionHandler (IntPtr block, NativeHandle str, NativeHandle err);


		internal static class SDGADRTBSignalCompletionHandler {
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (GADRTBSignalCompletionHandler))]
			static internal void Invoke (IntPtr block, NativeHandle str, NativeHandle err)
			{
				var del = BlockLiteral.GetTarget<GADRTBSignalCompletionHandler> (block);
				if (del is not null)
					del (CFString.FromHandle (str), (NSError?) Runtime.GetNSObject (err));
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (GADRewardedAdLoadCompletionHandler))]
		internal delegate void DGADRewardedAdLoadCompletionHandler (IntPtr block, NativeHandle arg0, NativeHandle arg1);


		internal static class SDGADRewardedAdLoadCompletionHandler {
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (GADRewardedAdLoadCompletionHandler))]
			static internal void Invoke (IntPtr block, NativeHandle arg0, NativeHandle arg1)
			{
				var del = BlockLiteral.GetTarget<GADRewardedAdLoadCompletionHandler> (block);
				if (del is not null)
					del ((GADRewardedAd) Runtime.GetNSObject (arg0)!, (NSError?) Runtime.GetNSObject (arg1));
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (GADRewardedInterstitialAdLoadCompletionHandler))]
		internal delegate void DGADRewardedInterstitialAdLoadCompletionHandler (IntPtr block, NativeHandle arg0, NativeHandle arg1);


		internal static class SDGADRewardedInterstitialAdLoadCompletionHandler {
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (GADRewardedInterstitialAdLoadCompletionHandler))]
			static internal void Invoke (IntPtr block, NativeHandle arg0, NativeHandle arg1)
			{
				var del = BlockLiteral.GetTarget<GADRewardedInterstitialAdLoadCompletionHandler> (block);
				if (del is not null)
					del ((RewardedInterstitialAd) Runtime.GetNSObject (arg0)!, (NSError?) Runtime.GetNSObject (arg1));
			}
		}

		[UserDelegateType (typeof (GADUserDidEarnRewardHandler))]
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DGADUserDidEarnRewardHandler (IntPtr block);


		internal static class SDGADUserDidEarnRewardHandler {
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (GADUserDidEarnRewardHandler))]
			static internal void Invoke (IntPtr block)
			{
				var del = BlockLiteral.GetTarget<GADUserDidEarnRewardHandler> (block);
				if (del is not null)
					del ();
			}
		}

		[UserDelegateType (typeof (GAMInterstitialAdLoadCompletionHandler))]
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DGAMInterstitialAdLoadCompletionHandler (IntPtr block, NativeHandle arg0, NativeHandle arg1);


		internal static class SDGAMInterstitialAdLoadCompletionHandler {
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (GAMInterstitialAdLoadCompletionHandler))]
			static internal void Invoke (IntPtr block, NativeHandle arg0, NativeHandle arg1)
			{
				var del = BlockLiteral.GetTarget<GAMInterstitialAdLoadCompletionHandler> (block);
				if (del is not null)
					del ((GAMInterstitialAd) Runtime.GetNSObject (arg0)!, (NSError?) Runtime.GetNSObject (arg1));
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (InterstitialAdLoadCompletionHandler))]
		internal delegate void DInterstitialAdLoadCompletionHandler (IntPtr block, NativeHandle arg0, NativeHandle arg1);


		internal static class SDInterstitialAdLoadCompletionHandler {
#if !XAMCORE_5_0
			[Preserve (Conditional = true)]
#endif
			[UnmanagedCallersOnly]
			[UserDelegateType (typeof (InterstitialAdLoadCompletionHandler))]
			static internal void Invoke (IntPtr block, NativeHandle arg0, NativeHandle arg1)
			{
				var del = BlockLiteral.GetTarget<InterstitialAdLoadCompletionHandler> (block);
				if (del is not null)
					del ((InterstitialAd) Runtime.GetNSObject (arg0)!, (NSError?) Runtime.GetNSObject (arg1));
			}
		}
	}

	[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
	static class Libraries {
		public static class __Internal {
			public static readonly IntPtr Handle = Dlfcn.dlopen (null, 0);
		}
	}
}
