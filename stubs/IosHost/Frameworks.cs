// Stand-in for the smaller iOS host frameworks the project names: CoreFoundation's CFString and
// WebKit's WKWebView, only what the project calls.
using System;
using System.Runtime.InteropServices;
using Foundation;

namespace CoreFoundation
{
    public partial class CFString
    {
        // A native string (see NSString.CreateNative) as a string; nil gives null.
        public static string FromHandle(IntPtr handle) => Marshal.PtrToStringUni(handle);
    }
}

namespace WebKit
{
    public partial class WKWebView : UIKit.UIView
    {
    }
}
