namespace RenviTra.Google.MobileAds {
	[Foundation.Register ("GADRTBRequestParameters", true)]
	public class GADRTBRequestParameters : Foundation.NSObject {

		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		private static readonly ObjCRuntime.NativeHandle class_ptr;

		public override ObjCRuntime.NativeHandle ClassHandle {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		}

		#if NET
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.ExportAttribute ("init")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		#if !COREBUILD
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
		#endif
		public GADRTBRequestParameters () : base (Foundation.NSObjectFlag.Empty) {}
		#else // !NET
		#endif // !NET

		#if NET
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		#if !COREBUILD
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
		#endif
		protected GADRTBRequestParameters (Foundation.NSObjectFlag t) : base (t) {}
		#else // !NET
		#endif // !NET

		#if NET
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		#if !COREBUILD
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
		#endif
		protected internal GADRTBRequestParameters (ObjCRuntime.NativeHandle handle) : base (handle) {}
		#else // !NET
		#endif // !NET

		// -(RenviTra.Google.MobileAds.AdSize * _Nonnull)adSize;
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual AdSize AdSize {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[Foundation.ExportAttribute ("adSize")]
			get;
		}

		// -(RenviTra.Google.MobileAds.GADRTBMediationSignalsConfiguration * _Nonnull)configuration __attribute__((warn_unused_result("")));
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual GADRTBMediationSignalsConfiguration Configuration {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[Foundation.ExportAttribute ("configuration")]
			get;
		}

		// -(RenviTra.Google.MobileAds.AdNetworkExtras * _Nonnull)extras;
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual AdNetworkExtras Extras {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[Foundation.ExportAttribute ("extras")]
			get;
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static GADRTBRequestParameters () {}
	}
}
