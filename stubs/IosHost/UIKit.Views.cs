// Stand-in for UIKit's views and view controllers, as the iOS host gives them: only what the
// project calls. Nothing is drawn here.
using System;
using Foundation;
using ObjCRuntime;

namespace UIKit
{
    public partial class UIView : NSObject
    {
        public UIView() { }

        protected UIView(NSObjectFlag t) : base(t) { }

        protected internal UIView(NativeHandle handle) : base(handle) { }
    }

    public partial class UIViewController : NSObject
    {
        public UIViewController() { }
    }

    [Flags]
    public enum UISwipeGestureRecognizerDirection : ulong
    {
        Right = 1,
        Left = 2,
        Up = 4,
        Down = 8,
    }
}
