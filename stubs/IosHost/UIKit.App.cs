// Stand-in for UIKit's application object and scenes, as the Mac Catalyst host gives them:
// UIApplication.Main creates the app delegate, lets it finish launching, then runs the main
// thread's loop until standard input ends.
using System;
using System.Collections.Generic;
using Foundation;

namespace UIKit
{
    public enum UISceneActivationState
    {
        Unattached,
        ForegroundActive,
        ForegroundInactive,
        Background
    }

    public partial class UIScene : NSObject
    {
        public UISceneActivationState ActivationState { get; internal set; }
    }

    public partial class UIWindowScene : UIScene
    {
    }

    public partial class UIApplication : NSObject
    {
        public static UIApplication SharedApplication { get; } = new UIApplication();

        readonly List<UIScene> connectedScenes = new List<UIScene>();

        public IReadOnlyCollection<UIScene> ConnectedScenes => connectedScenes;

        internal void Connect(UIScene scene) => connectedScenes.Add(scene);

        public static void Main(string[] args, string principalClassName, Type delegateClassName)
        {
            var loop = NSRunLoop.Start(Console.In, Console.Out);
            var appDelegate = (Microsoft.Maui.MauiUIApplicationDelegate)Activator.CreateInstance(delegateClassName);
            loop.Post(() => appDelegate.FinishedLaunching(SharedApplication, null));
            loop.Run();
        }
    }
}
