using ObjCRuntime;

namespace RenviTra.Google.MobileAds {
	[Foundation.ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "VideoControllerDidUnmuteVideo", Selector = "videoControllerDidUnmuteVideo:", ParameterType = new System.Type [] { typeof (GADVideoController) }, ParameterByRef = new bool [] { false })]
	[Foundation.ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "VideoControllerDidMuteVideo", Selector = "videoControllerDidMuteVideo:", ParameterType = new System.Type [] { typeof (GADVideoController) }, ParameterByRef = new bool [] { false })]
	[Foundation.ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "VideoControllerDidEndVideoPlayback", Selector = "videoControllerDidEndVideoPlayback:", ParameterType = new System.Type [] { typeof (GADVideoController) }, ParameterByRef = new bool [] { false })]
	[Foundation.ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "VideoControllerDidPlayVideo", Selector = "videoControllerDidPlayVideo:", ParameterType = new System.Type [] { typeof (GADVideoController) }, ParameterByRef = new bool [] { false })]
	[Foundation.ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "VideoControllerDidPauseVideo", Selector = "videoControllerDidPauseVideo:", ParameterType = new System.Type [] { typeof (GADVideoController) }, ParameterByRef = new bool [] { false })]
	public interface IGADVideoControllerDelegate : INativeObject, System.IDisposable {

		// @optional -(void)videoControllerDidPlayVideo:(RenviTra.Google.MobileAds.GADVideoController * _Nonnull)videoController;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.OptionalMemberAttribute]
		[Foundation.ExportAttribute ("videoControllerDidPlayVideo:")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		void VideoControllerDidPlayVideo (GADVideoController videoController) {}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		internal static void _VideoControllerDidPlayVideo (IGADVideoControllerDelegate @This, GADVideoController videoController) {}

		// @optional -(void)videoControllerDidPauseVideo:(RenviTra.Google.MobileAds.GADVideoController * _Nonnull)videoController;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.OptionalMemberAttribute]
		[Foundation.ExportAttribute ("videoControllerDidPauseVideo:")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		void VideoControllerDidPauseVideo (GADVideoController videoController) {}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		internal static void _VideoControllerDidPauseVideo (IGADVideoControllerDelegate @This, GADVideoController videoController) {}

		// @optional -(void)videoControllerDidEndVideoPlayback:(RenviTra.Google.MobileAds.GADVideoController * _Nonnull)videoController;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		[Foundation.OptionalMemberAttribute]
		[Foundation.ExportAttribute ("videoControllerDidEndVideoPlayback:")]
		void VideoControllerDidEndVideoPlayback (GADVideoController videoController) {}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		internal static void _VideoControllerDidEndVideoPlayback (IGADVideoControllerDelegate @This, GADVideoController videoController) {}

		// @optional -(void)videoControllerDidMuteVideo:(RenviTra.Google.MobileAds.GADVideoController * _Nonnull)videoController;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.OptionalMemberAttribute]
		[Foundation.ExportAttribute ("videoControllerDidMuteVideo:")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		void VideoControllerDidMuteVideo (GADVideoController videoController) {}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		internal static void _VideoControllerDidMuteVideo (IGADVideoControllerDelegate @This, GADVideoController videoController) {}

		// @optional -(void)videoControllerDidUnmuteVideo:(RenviTra.Google.MobileAds.GADVideoController * _Nonnull)videoController;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.OptionalMemberAttribute]
		[Foundation.ExportAttribute ("videoControllerDidUnmuteVideo:")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		void VideoControllerDidUnmuteVideo (GADVideoController videoController) {}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		internal static void _VideoControllerDidUnmuteVideo (IGADVideoControllerDelegate @This, GADVideoController videoController) {}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Diagnostics.CodeAnalysis.DynamicDependency ("VideoControllerDidEndVideoPlayback(RenviTra.Google.MobileAds.GADVideoController)")]
		[System.Diagnostics.CodeAnalysis.DynamicDependency ("VideoControllerDidMuteVideo(RenviTra.Google.MobileAds.GADVideoController)")]
		[System.Diagnostics.CodeAnalysis.DynamicDependency ("VideoControllerDidPauseVideo(RenviTra.Google.MobileAds.GADVideoController)")]
		[System.Diagnostics.CodeAnalysis.DynamicDependency ("VideoControllerDidPlayVideo(RenviTra.Google.MobileAds.GADVideoController)")]
		[System.Diagnostics.CodeAnalysis.DynamicDependency ("VideoControllerDidUnmuteVideo(RenviTra.Google.MobileAds.GADVideoController)")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		static IGADVideoControllerDelegate () {}
	}

	public static class GADVideoControllerDelegate_Extensions {

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public static void VideoControllerDidPlayVideo (this IGADVideoControllerDelegate This, GADVideoController videoController)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public static void VideoControllerDidPauseVideo (this IGADVideoControllerDelegate This, GADVideoController videoController)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public static void VideoControllerDidEndVideoPlayback (this IGADVideoControllerDelegate This, GADVideoController videoController)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public static void VideoControllerDidMuteVideo (this IGADVideoControllerDelegate This, GADVideoController videoController)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public static void VideoControllerDidUnmuteVideo (this IGADVideoControllerDelegate This, GADVideoController videoController)
		{
		}
	}

	[Foundation.Protocol]
	[Foundation.Model]
	[Foundation.Register ("ApiDefinition__RenviTra_Google_MobileAds_GADVideoControllerDelegate", false)]
	public class GADVideoControllerDelegate : Foundation.NSObject, IGADVideoControllerDelegate {

		#if NET
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		#if !COREBUILD
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
		#endif
		[Foundation.ExportAttribute ("init")]
		public GADVideoControllerDelegate () : base (Foundation.NSObjectFlag.Empty) {}
		#else // !NET
		#endif // !NET

		#if NET
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		#if !COREBUILD
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
		#endif
		protected GADVideoControllerDelegate (Foundation.NSObjectFlag t) : base (t) {}
		#else // !NET
		#endif // !NET

		#if NET
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		#if !COREBUILD
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Advanced)]
		#endif
		protected internal GADVideoControllerDelegate (ObjCRuntime.NativeHandle handle) : base (handle) {}
		#else // !NET
		#endif // !NET

		// @optional -(void)videoControllerDidEndVideoPlayback:(RenviTra.Google.MobileAds.GADVideoController * _Nonnull)videoController;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.ExportAttribute ("videoControllerDidEndVideoPlayback:")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual void VideoControllerDidEndVideoPlayback (GADVideoController videoController) {}

		// @optional -(void)videoControllerDidMuteVideo:(RenviTra.Google.MobileAds.GADVideoController * _Nonnull)videoController;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.ExportAttribute ("videoControllerDidMuteVideo:")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual void VideoControllerDidMuteVideo (GADVideoController videoController) {}

		// @optional -(void)videoControllerDidPauseVideo:(RenviTra.Google.MobileAds.GADVideoController * _Nonnull)videoController;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.ExportAttribute ("videoControllerDidPauseVideo:")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual void VideoControllerDidPauseVideo (GADVideoController videoController) {}

		// @optional -(void)videoControllerDidPlayVideo:(RenviTra.Google.MobileAds.GADVideoController * _Nonnull)videoController;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.ExportAttribute ("videoControllerDidPlayVideo:")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual void VideoControllerDidPlayVideo (GADVideoController videoController) {}

		// @optional -(void)videoControllerDidUnmuteVideo:(RenviTra.Google.MobileAds.GADVideoController * _Nonnull)videoController;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.ExportAttribute ("videoControllerDidUnmuteVideo:")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		public virtual void VideoControllerDidUnmuteVideo (GADVideoController videoController) {}
	}
}
