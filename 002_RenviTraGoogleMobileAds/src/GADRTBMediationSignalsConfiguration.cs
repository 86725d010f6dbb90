namespace RenviTra.Google.MobileAds {
	[Foundation.Register ("GADRTBMediationSignalsConfiguration", true)]
	public class GADRTBMediationSignalsConfiguration : Foundation.NSObject {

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
		public GADRTBMediationSignalsConfiguration () : base (Foundation.NSObjectFlag.Empty) {}
		#else // !NET
		#endif // !NET

		#if NET
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		#if !COREBUILD
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
		#endif
		protected GADRTBMediationSignalsConfiguration (Foundation.NSObjectFlag t) : base (t) {}
		#else // !NET
		#endif // !NET

		#if NET
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		#if !COREBUILD
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
		#endif
		protected internal GADRTBMediationSignalsConfiguration (ObjCRuntime.NativeHandle handle) : base (handle) {}
		#else // !NET
		#endif // !NET

		// -(RenviTra.Google.MobileAds.GADMediationCredentials * _Nonnull __strong [])credentials;
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual GADMediationCredentials [] Credentials {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[Foundation.ExportAttribute ("credentials")]
			get;
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static GADRTBMediationSignalsConfiguration () {}
	}
}
