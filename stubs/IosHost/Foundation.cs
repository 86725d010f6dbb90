// Stand-in for Apple's Foundation framework, as the iOS host gives it: only what the project calls.
// No native code is loaded here: an object's handle is nil unless native code gave it one, and
// messages sent to native objects reach nothing (see ObjCRuntime.Messaging).
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using ObjCRuntime;

namespace Foundation
{
    public partial class NSObject : INativeObject, IDisposable
    {
        public NSObject() { }

        protected NSObject(NSObjectFlag x) { }

        protected internal NSObject(NativeHandle handle) { Handle = handle; }

        public NativeHandle Handle { get; private set; }

        // The receiver of a send to the superclass's implementation.
        public NativeHandle SuperHandle => Handle;

        public virtual NativeHandle ClassHandle => Class.GetHandle("NSObject");

        // True when the object is an instance of a class bound to a native one, not of a managed subclass.
        public bool IsDirectBinding => GetType().GetCustomAttribute<RegisterAttribute>(false)?.IsWrapper == true;

        protected void InitializeHandle(NativeHandle handle, string initSelector) => Handle = handle;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) => Handle = NativeHandle.Zero;

        // Sends to the native object that the bound members stand for: nothing native answers
        // here, so they set nothing and return nil.
        protected NSObject InvokeMethod(string selector, params object[] arguments) => null;

        protected void SetString(string value) { }

        protected void SetBool(bool value) { }

        protected void SetArray(NSObject[] value) { }

        protected void SetWeakIndirect(NSObject value) { }
    }

    public partial class NSObjectFlag
    {
        public static readonly NSObjectFlag Empty;
    }

    public partial class NSString : NSObject
    {
        // A native string is the string's UTF-16 characters in unmanaged memory; null gives nil.
        public static NativeHandle CreateNative(string str) => Marshal.StringToHGlobalUni(str);

        public static void ReleaseNative(NativeHandle handle) => Marshal.FreeHGlobal(handle);
    }

    public partial class NSError : NSObject
    {
    }

    public partial class NSUrl : NSObject
    {
    }

    public partial class NSData : NSObject
    {
    }

    public partial class NSValue : NSObject
    {
    }

    public partial class NSNumber : NSValue
    {
    }

    public partial class NSCoder : NSObject
    {
    }

    public partial class NSArray : NSObject
    {
        // A nil array gives null; nothing native hands out others here.
        public static T[] ArrayFromHandle<T>(NativeHandle handle) where T : class, INativeObject => null;
    }

    public partial class NSDictionary : NSObject
    {
    }

    public partial class NSDictionary<TKey, TValue> : NSDictionary
    {
    }

    public partial interface INSCopying : INativeObject
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Struct, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute() { }
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, bool isWrapper) { Name = name; IsWrapper = isWrapper; }
        public string Name { get; set; }
        public bool IsWrapper { get; set; }
    }

    // The attributes of bindings and binding definitions: markers the binding generator and the
    // registrar read; nothing here reads them.
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class ExportAttribute : Attribute
    {
        public ExportAttribute(string selector) { Selector = selector; }
        public ExportAttribute(string selector, ArgumentSemantic semantic) { Selector = selector; ArgumentSemantic = semantic; }
        public string Selector { get; set; }
        public ArgumentSemantic ArgumentSemantic { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public partial class FieldAttribute : Attribute
    {
        public FieldAttribute(string symbolName) { SymbolName = symbolName; }
        public FieldAttribute(string symbolName, string libraryName) { SymbolName = symbolName; LibraryName = libraryName; }
        public string SymbolName { get; set; }
        public string LibraryName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public partial class ProtocolAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public partial class ModelAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public partial class OptionalMemberAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public partial class RequiredMemberAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public partial class PreserveAttribute : Attribute
    {
        public bool Conditional;
    }

    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = true)]
    public partial class ProtocolMemberAttribute : Attribute
    {
        public bool IsRequired;
        public bool IsProperty;
        public bool IsStatic;
        public string Name;
        public string Selector;
        public Type ReturnType;
        public Type[] ParameterType;
        public bool[] ParameterByRef;
        public Type PropertyType;
        public string GetterSelector;
        public string SetterSelector;
        public ArgumentSemantic ArgumentSemantic;
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = true)]
    public partial class BaseTypeAttribute : Attribute
    {
        public BaseTypeAttribute(Type baseType) { BaseType = baseType; }
        public Type BaseType { get; set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public partial class StaticAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public partial class NullAllowedAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public partial class AbstractAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public partial class WrapAttribute : Attribute
    {
        public WrapAttribute(string methodname) { MethodName = methodname; }
        public string MethodName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public partial class DisableDefaultCtorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public partial class AsyncAttribute : Attribute
    {
    }
}
