// Stand-in for the iOS host's Objective-C runtime layer (ObjCRuntime), only what the project calls.
// No native code is loaded here: no native class is found, so bound classes have nil class
// handles, and a message sent to nil does nothing and returns zero, as in Objective-C.
using System;
using System.Runtime.InteropServices;
using Foundation;

namespace ObjCRuntime
{
    public partial struct NativeHandle : IEquatable<NativeHandle>
    {
        private readonly IntPtr handle;

        public NativeHandle(IntPtr handle) { this.handle = handle; }

        public static readonly NativeHandle Zero;

        public static implicit operator IntPtr(NativeHandle value) => value.handle;

        public static implicit operator NativeHandle(IntPtr value) => new NativeHandle(value);

        public static bool operator ==(NativeHandle left, NativeHandle right) => left.handle == right.handle;

        public static bool operator !=(NativeHandle left, NativeHandle right) => left.handle != right.handle;

        public bool Equals(NativeHandle other) => handle == other.handle;

        public override bool Equals(object obj) => obj is NativeHandle other && Equals(other);

        public override int GetHashCode() => handle.GetHashCode();
    }

    public partial interface INativeObject
    {
        NativeHandle Handle { get; }
    }

    public static partial class NativeObjectExtensions
    {
        // A null object is nil.
        public static NativeHandle GetHandle(this INativeObject self) => self == null ? NativeHandle.Zero : self.Handle;
    }

    [Flags]
    public enum BindingImplOptions
    {
        GeneratedCode = 1,
        Optimizable = 2,
    }

    public enum ArgumentSemantic
    {
        None = -1,
        Assign = 0,
        Copy = 1,
        Retain = 2,
        Weak = 3,
        Strong = Retain,
    }

    [AttributeUsage(AttributeTargets.All)]
    public partial class BindingImplAttribute : Attribute
    {
        public BindingImplAttribute(BindingImplOptions options) { Options = options; }
        public BindingImplOptions Options { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public partial class UserDelegateTypeAttribute : Attribute
    {
        public UserDelegateTypeAttribute(Type userDelegateType) { UserDelegateType = userDelegateType; }
        public Type UserDelegateType { get; }
    }

    [AttributeUsage(AttributeTargets.Constructor)]
    public partial class DesignatedInitializerAttribute : Attribute
    {
    }

    public partial class Class
    {
        // No native class is loaded: every lookup gives nil.
        public static NativeHandle GetHandle(string name) => NativeHandle.Zero;
    }

    public partial class Selector
    {
        // Selectors are not registered with any native runtime: every selector is nil.
        public static NativeHandle GetHandle(string name) => NativeHandle.Zero;
    }

    public static partial class Runtime
    {
        // The managed object for a native one: nil gives null, and nothing native hands out others here.
        public static NSObject GetNSObject(NativeHandle ptr) => null;

        public static T GetNSObject<T>(NativeHandle ptr) where T : NSObject => null;
    }

    public static partial class Dlfcn
    {
        // No native library is loaded.
        public static IntPtr dlopen(string path, int mode) => IntPtr.Zero;
    }

    // An Objective-C block: the function a native caller calls, and the managed delegate it reaches.
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct BlockLiteral
    {
        private void* invoke;
        private IntPtr target;

        public void SetupBlockUnsafe(void* trampoline, Delegate userDelegate)
        {
            invoke = trampoline;
            target = GCHandle.ToIntPtr(GCHandle.Alloc(userDelegate));
        }

        public void CleanupBlock() => GCHandle.FromIntPtr(target).Free();

        public static T GetTarget<T>(IntPtr block) where T : class => (T)GCHandle.FromIntPtr(((BlockLiteral*)block)->target).Target;
    }

    // The base of the classes that present a native object through one of its protocols.
    public abstract partial class BaseWrapper : NSObject
    {
        protected BaseWrapper() { }

        protected BaseWrapper(NativeHandle handle) : base(handle) { }
    }

    // Typed forms of objc_msgSend / objc_msgSendSuper. Every receiver is nil here (no native
    // object exists), so each send does nothing and returns zero.
    public static partial class Messaging
    {
        public static IntPtr IntPtr_objc_msgSend(IntPtr receiver, IntPtr selector) => IntPtr.Zero;
        public static IntPtr IntPtr_objc_msgSendSuper(IntPtr receiver, IntPtr selector) => IntPtr.Zero;
        public static IntPtr IntPtr_objc_msgSend_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1) => IntPtr.Zero;
        public static IntPtr IntPtr_objc_msgSendSuper_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1) => IntPtr.Zero;
        public static IntPtr IntPtr_objc_msgSend_intptr(IntPtr receiver, IntPtr selector, IntPtr arg1) => IntPtr.Zero;
        public static IntPtr IntPtr_objc_msgSendSuper_intptr(IntPtr receiver, IntPtr selector, IntPtr arg1) => IntPtr.Zero;
        public static IntPtr IntPtr_objc_msgSend_intptr_nfloat(IntPtr receiver, IntPtr selector, IntPtr arg1, nfloat arg2) => IntPtr.Zero;
        public static IntPtr IntPtr_objc_msgSendSuper_intptr_nfloat(IntPtr receiver, IntPtr selector, IntPtr arg1, nfloat arg2) => IntPtr.Zero;
        public static IntPtr IntPtr_objc_msgSend_ulong_bool(IntPtr receiver, IntPtr selector, ulong arg1, bool arg2) => IntPtr.Zero;
        public static IntPtr IntPtr_objc_msgSendSuper_ulong_bool(IntPtr receiver, IntPtr selector, ulong arg1, bool arg2) => IntPtr.Zero;
        public static nfloat nfloat_objc_msgSend(IntPtr receiver, IntPtr selector) => 0;
        public static nfloat nfloat_objc_msgSendSuper(IntPtr receiver, IntPtr selector) => 0;
        public static void void_objc_msgSend_bool(IntPtr receiver, IntPtr selector, bool arg1) { }
        public static void void_objc_msgSendSuper_bool(IntPtr receiver, IntPtr selector, bool arg1) { }
        public static void void_objc_msgSend_nint(IntPtr receiver, IntPtr selector, nint arg1) { }
        public static void void_objc_msgSendSuper_nint(IntPtr receiver, IntPtr selector, nint arg1) { }
        public static void void_objc_msgSend_ulong(IntPtr receiver, IntPtr selector, ulong arg1) { }
        public static void void_objc_msgSendSuper_ulong(IntPtr receiver, IntPtr selector, ulong arg1) { }
        public static unsafe void void_objc_msgSend_IntPtr_nint_BlockLiteral(IntPtr receiver, IntPtr selector, IntPtr arg1, nint arg2, BlockLiteral* arg3) { }
        public static unsafe void void_objc_msgSend_IntPtr_nint_IntPtr_BlockLiteral(IntPtr receiver, IntPtr selector, IntPtr arg1, nint arg2, IntPtr arg3, BlockLiteral* arg4) { }
    }
}
