/*
 * Declares typed managed entry points into the Objective-C runtime's message-send functions, so
 * that binding code can call native methods from C#. Each entry binds the same native symbol under
 * a different managed signature: objc_msgSend, objc_msgSendSuper, or their _stret forms. The
 * declared parameter and return types decide how arguments and results travel through registers
 * and the stack, so each native method shape needs its own declaration. A caller passes a
 * receiver, a selector handle and then the method's arguments in the selector's order, and reads
 * back the typed result. Every method here is an extern P/Invoke with no managed body, and the
 * class keeps no state beyond one static Assembly field.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Foundation;
using ObjCRuntime;
using OpenTK;
using CoreGraphics;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using RenviTra.Google.MobileAds;
namespace ApiDefinition {
	/// <summary>
	/// The names encode the signature as return type, runtime function, then argument types in
	/// order. For example, void_objc_msgSend_NativeHandle_AdSize returns nothing and passes one
	/// handle followed by one AdSize by value. To add a new shape, pair an objc_msgSend entry with
	/// an objc_msgSendSuper entry under the same naming rule.
	/// </summary>
	internal static class Messaging {
		/// <summary>
		/// Every DllImport in the class resolves its entry point from this library path, so all the
		/// declarations share one loaded runtime library.
		/// </summary>
		internal const string LIBOBJC_DYLIB = "/usr/lib/libobjc.dylib";
		/// <summary>
		/// A static Assembly reference shared by the whole class; nothing shown in this class reads
		/// it or writes it.
		/// </summary>
		internal static Assembly this_assembly;
	
		/// <summary>
		/// The simplest shape has no arguments and returns the raw pointer-sized result as an
		/// IntPtr, leaving the caller to turn it into an object. The NoInlining attribute, repeated
		/// on every entry, keeps each wrapper out of its callers' bodies.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static IntPtr IntPtr_objc_msgSend (IntPtr receiever, IntPtr selector);

		/// <summary>
		/// For every Super entry the runtime reads the first argument as a pointer to an objc_super
		/// structure, which holds the receiver and the class where method lookup starts. It does
		/// not read it as the object itself, even though the parameter here is spelled receiever.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static IntPtr IntPtr_objc_msgSendSuper (IntPtr receiever, IntPtr selector);

		/// <summary>
		/// Passes one pointer-sized argument after the selector and returns a pointer-sized result,
		/// both untyped.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static IntPtr IntPtr_objc_msgSend_IntPtr (IntPtr receiever, IntPtr selector, IntPtr arg1);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static IntPtr IntPtr_objc_msgSendSuper_IntPtr (IntPtr receiever, IntPtr selector, IntPtr arg1);

		/// <summary>
		/// NativeHandle is pointer-sized like IntPtr, so this call moves the same bits as
		/// IntPtr_objc_msgSend but gives binding code a typed handle. A zero handle stands for nil.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSend (IntPtr receiver, IntPtr selector);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSendSuper (IntPtr receiver, IntPtr selector);

		/// <summary>
		/// Sends one handle argument and discards any return value. Declaring void here means the
		/// caller never reads the return register.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1);

		/// <summary>
		/// Objective-C BOOL is one byte, so the result is declared as byte rather than bool,
		/// because default bool marshalling would expect a 4-byte value. A native YES arrives as 1,
		/// and a caller's check such as result != 0 turns it into true.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static byte bool_objc_msgSend (IntPtr receiver, IntPtr selector);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static byte bool_objc_msgSendSuper (IntPtr receiver, IntPtr selector);

		/// <summary>
		/// Four handle arguments are passed in declaration order and must line up one-to-one with
		/// the selector's parameters. Swapping two of them would not be caught at compile time,
		/// because all four have the same type.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSend_NativeHandle_NativeHandle_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle arg2, NativeHandle arg3, NativeHandle arg4);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSendSuper_NativeHandle_NativeHandle_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle arg2, NativeHandle arg3, NativeHandle arg4);

		/// <summary>
		/// Two handle arguments with no return value.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle arg2);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle arg2);

		/// <summary>
		/// Two handle arguments returning a handle.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSend_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle arg2);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSendSuper_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle arg2);

		/// <summary>
		/// AdSize is copied by value into the call, so its managed field layout must match the
		/// native struct exactly. If the sizes differ, the handle that comes before it still
		/// arrives intact, but the struct's fields are misread.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_NativeHandle_AdSize (IntPtr receiver, IntPtr selector, NativeHandle arg1, RenviTra.Google.MobileAds.AdSize arg2);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_NativeHandle_AdSize (IntPtr receiver, IntPtr selector, NativeHandle arg1, RenviTra.Google.MobileAds.AdSize arg2);

		/// <summary>
		/// Three handle arguments with no return value.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_NativeHandle_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle arg2, NativeHandle arg3);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_NativeHandle_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle arg2, NativeHandle arg3);

		/// <summary>
		/// The second argument is the address of a NativeHandle that the native method may write a
		/// handle into, and the byte result reports success as 1. The pointed-to location must stay
		/// fixed during the call, for example a local variable whose address is taken in unsafe
		/// code.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public unsafe extern static byte bool_objc_msgSend_NativeHandle_ref_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle* arg2);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public unsafe extern static byte bool_objc_msgSendSuper_NativeHandle_ref_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle* arg2);

		/// <summary>
		/// Returns an AdSize struct in registers through plain objc_msgSend. This works only where
		/// the platform's calling convention returns a struct of that size in registers.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static RenviTra.Google.MobileAds.AdSize AdSize_objc_msgSend (IntPtr receiver, IntPtr selector);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static RenviTra.Google.MobileAds.AdSize AdSize_objc_msgSendSuper (IntPtr receiver, IntPtr selector);

		/// <summary>
		/// The _stret variant receives a hidden pointer and writes the returned AdSize through it.
		/// A caller picks this or the plain AdSize entry according to the architecture and struct
		/// size, and calling the wrong one corrupts the result.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend_stret")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static RenviTra.Google.MobileAds.AdSize AdSize_objc_msgSend_stret (IntPtr receiver, IntPtr selector);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper_stret")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static RenviTra.Google.MobileAds.AdSize AdSize_objc_msgSendSuper_stret (IntPtr receiver, IntPtr selector);

		/// <summary>
		/// Passes an AdSize by value as the only argument.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_AdSize (IntPtr receiver, IntPtr selector, RenviTra.Google.MobileAds.AdSize arg1);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_AdSize (IntPtr receiver, IntPtr selector, RenviTra.Google.MobileAds.AdSize arg1);

		/// <summary>
		/// The argument is a one-byte BOOL, so pass 1 for true and 0 for false; widening it to an
		/// int-sized bool would shift what the callee reads.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_bool (IntPtr receiver, IntPtr selector, byte arg1);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_bool (IntPtr receiver, IntPtr selector, byte arg1);

		/// <summary>
		/// Both AdSize and CGPoint go by value, one after the other, so both layouts must match
		/// their native structs for the call to return a valid handle.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSend_AdSize_CGPoint (IntPtr receiver, IntPtr selector, RenviTra.Google.MobileAds.AdSize arg1, CoreGraphics.CGPoint arg2);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSendSuper_AdSize_CGPoint (IntPtr receiver, IntPtr selector, RenviTra.Google.MobileAds.AdSize arg1, CoreGraphics.CGPoint arg2);

		/// <summary>
		/// Single by-value AdSize argument returning a handle.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSend_AdSize (IntPtr receiver, IntPtr selector, RenviTra.Google.MobileAds.AdSize arg1);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSendSuper_AdSize (IntPtr receiver, IntPtr selector, RenviTra.Google.MobileAds.AdSize arg1);

		/// <summary>
		/// A double result comes back from the floating-point return register, so the declared
		/// return type must be double and not an integer type of the same width.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static double Double_objc_msgSend (IntPtr receiver, IntPtr selector);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static double Double_objc_msgSendSuper (IntPtr receiver, IntPtr selector);

		/// <summary>
		/// One handle argument returning a handle.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSend_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSendSuper_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1);

		/// <summary>
		/// The AdSize comes first and the three handles after it, matching the selector's parameter
		/// order. Reordering them would mix a by-value struct with the pointers.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_AdSize_NativeHandle_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, RenviTra.Google.MobileAds.AdSize arg1, NativeHandle arg2, NativeHandle arg3, NativeHandle arg4);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_AdSize_NativeHandle_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, RenviTra.Google.MobileAds.AdSize arg1, NativeHandle arg2, NativeHandle arg3, NativeHandle arg4);

		/// <summary>
		/// No arguments and no return value: only the receiver and selector are sent.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend (IntPtr receiver, IntPtr selector);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper (IntPtr receiver, IntPtr selector);

		/// <summary>
		/// Five handle arguments, the widest handle-only shape declared in this class.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_NativeHandle_NativeHandle_NativeHandle_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle arg2, NativeHandle arg3, NativeHandle arg4, NativeHandle arg5);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_NativeHandle_NativeHandle_NativeHandle_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle arg2, NativeHandle arg3, NativeHandle arg4, NativeHandle arg5);

		/// <summary>
		/// The only argument is a pointer to a NativeHandle slot that the callee may fill. The byte
		/// result is 1 on success and 0 otherwise.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public unsafe extern static byte bool_objc_msgSend_ref_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle* arg1);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public unsafe extern static byte bool_objc_msgSendSuper_ref_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle* arg1);

		/// <summary>
		/// One untyped pointer-sized argument with no return value.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1);

		/// <summary>
		/// NFloat is pointer-width, 4 bytes on a 32-bit process and 8 bytes on a 64-bit one,
		/// matching the native CGFloat this result is read as.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static System.Runtime.InteropServices.NFloat nfloat_objc_msgSend(IntPtr receiver, IntPtr selector);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static System.Runtime.InteropServices.NFloat nfloat_objc_msgSendSuper(IntPtr receiver, IntPtr selector);

		/// <summary>
		/// Sends one pointer-width NFloat. Passing a plain float here instead would hand the callee
		/// a value of the wrong width on 64-bit.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_nfloat(IntPtr receiver, IntPtr selector, System.Runtime.InteropServices.NFloat arg1);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_nfloat(IntPtr receiver, IntPtr selector, System.Runtime.InteropServices.NFloat arg1);

		/// <summary>
		/// Always a 32-bit float, whatever the process width. That sets it apart from
		/// nfloat_objc_msgSend, whose result widens on 64-bit.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static float float_objc_msgSend(IntPtr receiver, IntPtr selector);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static float float_objc_msgSendSuper(IntPtr receiver, IntPtr selector);

		/// <summary>
		/// Four handle arguments with no return value; it is the void counterpart of the
		/// four-handle entry that returns a handle.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_NativeHandle_NativeHandle_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle arg2, NativeHandle arg3, NativeHandle arg4);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_NativeHandle_NativeHandle_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle arg1, NativeHandle arg2, NativeHandle arg3, NativeHandle arg4);

		/// <summary>
		/// Returns a GADVersionNumber struct by value in registers, so its managed layout must
		/// match the native struct.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static RenviTra.Google.MobileAds.GADVersionNumber GADVersionNumber_objc_msgSend (IntPtr receiver, IntPtr selector);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static RenviTra.Google.MobileAds.GADVersionNumber GADVersionNumber_objc_msgSendSuper (IntPtr receiver, IntPtr selector);

		/// <summary>
		/// Hidden-pointer form of the GADVersionNumber return, chosen by the caller in the same way
		/// as the AdSize _stret pair.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend_stret")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static RenviTra.Google.MobileAds.GADVersionNumber GADVersionNumber_objc_msgSend_stret(IntPtr receiver, IntPtr selector);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper_stret")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static RenviTra.Google.MobileAds.GADVersionNumber GADVersionNumber_objc_msgSendSuper_stret(IntPtr receiver, IntPtr selector);

		/// <summary>
		/// nuint is pointer-width unsigned, so on 64-bit it carries the full 64-bit value.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static nuint UIntPtr_objc_msgSend(IntPtr receiver, IntPtr selector);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static nuint UIntPtr_objc_msgSendSuper(IntPtr receiver, IntPtr selector);

		/// <summary>
		/// Sends one pointer-width unsigned integer.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_UIntPtr(IntPtr receiver, IntPtr selector, nuint arg1);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_UIntPtr(IntPtr receiver, IntPtr selector, nuint arg1);

		/// <summary>
		/// A pointer-width unsigned value followed by a one-byte BOOL; for example, (5, 1) sends
		/// five and YES, and the call returns a handle.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSend_UIntPtr_bool(IntPtr receiver, IntPtr selector, nuint arg1, byte arg2);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSendSuper_UIntPtr_bool(IntPtr receiver, IntPtr selector, nuint arg1, byte arg2);

		/// <summary>
		/// A handle followed by a pointer-width NFloat, returning a handle.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSend_NativeHandle_nfloat(IntPtr receiver, IntPtr selector, NativeHandle arg1, System.Runtime.InteropServices.NFloat arg2);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static NativeHandle NativeHandle_objc_msgSendSuper_NativeHandle_nfloat(IntPtr receiver, IntPtr selector, NativeHandle arg1, System.Runtime.InteropServices.NFloat arg2);

		/// <summary>
		/// The middle argument is an untyped IntPtr between two handles. All three are
		/// pointer-sized, so only their order separates them at the native boundary.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_NativeHandle_IntPtr_NativeHandle(IntPtr receiver, IntPtr selector, NativeHandle arg1, IntPtr arg2, NativeHandle arg3);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_NativeHandle_IntPtr_NativeHandle(IntPtr receiver, IntPtr selector, NativeHandle arg1, IntPtr arg2, NativeHandle arg3);

		/// <summary>
		/// Same leading shape as the three-argument entry above, with a fourth handle added at the
		/// end.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_NativeHandle_IntPtr_NativeHandle_NativeHandle(IntPtr receiver, IntPtr selector, NativeHandle arg1, IntPtr arg2, NativeHandle arg3, NativeHandle arg4);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_NativeHandle_IntPtr_NativeHandle_NativeHandle(IntPtr receiver, IntPtr selector, NativeHandle arg1, IntPtr arg2, NativeHandle arg3, NativeHandle arg4);

		/// <summary>
		/// Sends a 32-bit float through the floating-point argument register; it must not be
		/// swapped for the NFloat entry.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_float(IntPtr receiver, IntPtr selector, float arg1);

		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_float(IntPtr receiver, IntPtr selector, float arg1);

		/// <summary>
		/// Three untyped pointer arguments with a one-byte BOOL result, read as nonzero for YES.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static byte bool_objc_msgSend_IntPtr_IntPtr_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3);

		/// <summary>
		/// Super counterpart of the three-pointer BOOL send; its first argument is read as an
		/// objc_super pointer, like every Super entry.
		/// </summary>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		public extern static byte bool_objc_msgSendSuper_IntPtr_IntPtr_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3);
	}
}
