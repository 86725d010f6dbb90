// Stand-in for MAUI's iOS / Mac Catalyst layer (MauiUIApplicationDelegate and the platform
// services it gives the app): builds the app, gives it the main thread and its dispatcher,
// preferences, the app data folder, the launcher, device info, a file picker and answers to page alerts, shows
// its window, gives the shown page's views their handlers and lays the page out at the screen's
// size after each piece of main-thread work, and prints a line each time the shown page changes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Foundation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Storage;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using UIKit;

namespace Microsoft.Maui
{
    public abstract class MauiUIApplicationDelegate : NSObject
    {
        const string DisplayAlertServiceKey = "Microsoft.Maui.Controls.DisplayAlert";

        Page shownPage;

        public IServiceProvider Services { get; private set; }

        public IApplication Application { get; private set; }

        protected abstract MauiApp CreateMauiApp();

        public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
        {
            var loop = NSRunLoop.Main;
            var appName = GetType().Assembly.GetName().Name;
            var appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), appName);
            Directory.CreateDirectory(appData);

            DispatcherProvider.SetCurrent(new HostDispatcherProvider(loop));
            SetPlatform(typeof(MainThread), "SetCustomImplementation", (Func<bool>)(() => loop.IsMainThread), (Action<Action>)loop.Post);
            SetPlatform(typeof(Preferences), "SetDefault", new HostPreferences(Path.Combine(appData, "preferences.json")));
            SetPlatform(typeof(FileSystem), "SetCurrent", new HostFileSystem(appData));
            SetPlatform(typeof(Launcher), "SetDefault", new HostLauncher(loop.Output));
            SetPlatform(typeof(DeviceInfo), "SetCurrent", new HostDeviceInfo());
            SetPlatform(typeof(FilePicker), "SetDefault", new HostFilePicker(loop));
            SetPlatform(typeof(Clipboard), "SetDefault", new HostClipboard(loop.Output));

            var mauiApp = CreateMauiApp();
            Services = mauiApp.Services;
            Application = Services.GetRequiredService<IApplication>();

            var context = new MauiContext(new HostServices(Services, (page, alert) => AnswerAlert(loop, alert)));
            var scene = new UIWindowScene { ActivationState = UISceneActivationState.ForegroundActive };
            application.Connect(scene);
            var window = (Window)Application.CreateWindow(new ActivationState(context));
            window.Handler = new HostElementHandler(context, window);
            if (window.Page != null)
                window.Page.Handler = new HostElementHandler(context, window.Page);

            loop.WorkDone += () => ShowPage(loop, window, context);
            ShowPage(loop, window, context);
            return true;
        }

        void ShowPage(NSRunLoop loop, Window window, IMauiContext context)
        {
            ReportShownPage(loop, window);
            if (shownPage == null)
                return;
            // As the platform's views do, every view of the page has a handler, and the page is laid out.
            HostElementHandler.Connect(context, shownPage);
            var screen = UIScreen.MainScreen.Bounds;
            ((IView)shownPage).Measure((double)screen.Width, (double)screen.Height);
            ((IView)shownPage).Arrange(new Rect(0, 0, (double)screen.Width, (double)screen.Height));
        }

        static void SetPlatform(Type essentials, string method, params object[] implementation) =>
            essentials.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, implementation);

        void ReportShownPage(NSRunLoop loop, Window window)
        {
            // As the platform's shell view does, the shown section's page is made when first shown.
            if (window.Page is Shell { CurrentItem.CurrentItem.CurrentItem: IShellContentController content })
                content.GetOrCreateContent();
            var page = window.Navigation.ModalStack.LastOrDefault()
                ?? (window.Page is Shell shell ? shell.CurrentPage : window.Page);
            if (page == null || page == shownPage)
                return;
            shownPage = page;
            loop.Output.WriteLine($"[page] {page.GetType().Name}{(string.IsNullOrEmpty(page.Title) ? "" : $" \"{page.Title}\"")}");
        }

        static async Task<bool> AnswerAlert(NSRunLoop loop, AlertArguments alert)
        {
            loop.Output.WriteLine($"[alert] {alert.Title}: {alert.Message} [{alert.Accept}/{alert.Cancel}]");
            var answer = await loop.ReadLineAsync();
            var accepted = alert.Accept != null && string.Equals(answer?.Trim(), alert.Accept, StringComparison.OrdinalIgnoreCase);
            loop.Output.WriteLine($"[alert] answered {(accepted ? alert.Accept : alert.Cancel)}");
            return accepted;
        }

        sealed class HostServices : IServiceProvider, IKeyedServiceProvider
        {
            readonly IServiceProvider services;
            readonly Func<Page, AlertArguments, Task<bool>> alerts;

            public HostServices(IServiceProvider services, Func<Page, AlertArguments, Task<bool>> alerts)
            {
                this.services = services;
                this.alerts = alerts;
            }

            public object GetService(Type serviceType) => services.GetService(serviceType);

            public object GetKeyedService(Type serviceType, object serviceKey) =>
                Equals(serviceKey, DisplayAlertServiceKey) && serviceType.IsInstanceOfType(alerts)
                    ? alerts
                    : (services as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey);

            public object GetRequiredKeyedService(Type serviceType, object serviceKey) =>
                GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service {serviceType} for {serviceKey}");
        }

        sealed class HostDispatcherProvider : IDispatcherProvider
        {
            readonly HostDispatcher dispatcher;

            public HostDispatcherProvider(NSRunLoop loop) { dispatcher = new HostDispatcher(loop); }

            public IDispatcher GetForCurrentThread() => dispatcher;
        }

        sealed class HostDispatcher : IDispatcher
        {
            readonly NSRunLoop loop;

            public HostDispatcher(NSRunLoop loop) { this.loop = loop; }

            public bool IsDispatchRequired => !loop.IsMainThread;

            public bool Dispatch(Action action)
            {
                loop.Post(action);
                return true;
            }

            public bool DispatchDelayed(TimeSpan delay, Action action)
            {
                Task.Delay(delay).ContinueWith(_ => loop.Post(action));
                return true;
            }

            /// <summary>
            /// Unlike MAUI's dispatcher, which gives a timer that ticks on the main thread, this
            /// throws, so anything that asks the dispatcher for a timer fails here.
            /// </summary>
            public IDispatcherTimer CreateTimer() => throw new NotSupportedException("The app uses no timers.");
        }

        /// <summary>Preferences kept as one JSON file in the app data folder.</summary>
        sealed class HostPreferences : IPreferences
        {
            readonly string file;
            readonly Dictionary<string, JsonElement> values;

            public HostPreferences(string file)
            {
                this.file = file;
                values = File.Exists(file)
                    ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))
                    : new Dictionary<string, JsonElement>();
            }

            static string Key(string key, string sharedName) => sharedName == null ? key : $"{sharedName}/{key}";

            public bool ContainsKey(string key, string sharedName = null) => values.ContainsKey(Key(key, sharedName));

            public void Remove(string key, string sharedName = null)
            {
                values.Remove(Key(key, sharedName));
                Save();
            }

            public void Clear(string sharedName = null)
            {
                foreach (var key in values.Keys.Where(k => sharedName == null ? !k.Contains('/') : k.StartsWith(sharedName + "/")).ToList())
                    values.Remove(key);
                Save();
            }

            public void Set<T>(string key, T value, string sharedName = null)
            {
                values[Key(key, sharedName)] = JsonSerializer.SerializeToElement(value);
                Save();
            }

            public T Get<T>(string key, T defaultValue, string sharedName = null) =>
                values.TryGetValue(Key(key, sharedName), out var value) ? value.Deserialize<T>() : defaultValue;

            void Save() => File.WriteAllText(file, JsonSerializer.Serialize(values));
        }

        /// <summary>The app's own files (its package) are the files beside the program.</summary>
        sealed class HostFileSystem : IFileSystem
        {
            public HostFileSystem(string appDataDirectory)
            {
                AppDataDirectory = appDataDirectory;
                CacheDirectory = Directory.CreateDirectory(Path.Combine(appDataDirectory, "Caches")).FullName;
            }

            public string CacheDirectory { get; }

            public string AppDataDirectory { get; }

            public Task<Stream> OpenAppPackageFileAsync(string filename) =>
                Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));

            public Task<bool> AppPackageFileExistsAsync(string filename) =>
                Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
        }

        /// <summary>No browser here: the address that would be opened is printed.</summary>
        sealed class HostLauncher : ILauncher
        {
            readonly TextWriter output;

            public HostLauncher(TextWriter output) { this.output = output; }

            /// <summary>
            /// Says yes to every address, where MAUI's launcher asks the platform whether some app
            /// can open it; OpenAsync and TryOpenAsync likewise report success without opening
            /// anything.
            /// </summary>
            public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);

            public Task<bool> OpenAsync(Uri uri)
            {
                output.WriteLine($"[open] {uri}");
                return Task.FromResult(true);
            }

            public Task<bool> OpenAsync(OpenFileRequest request)
            {
                output.WriteLine($"[open] {request.File.FullPath}");
                return Task.FromResult(true);
            }

            public Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);
        }

        /// <summary>The file picker asks on the output and takes the next input line as the file's path; none cancels it.</summary>
        sealed class HostFilePicker : IFilePicker
        {
            readonly NSRunLoop loop;

            public HostFilePicker(NSRunLoop loop) { this.loop = loop; }

            public async Task<FileResult> PickAsync(PickOptions options = null)
            {
                loop.Output.WriteLine($"[picker] {options?.PickerTitle ?? "a file"}: path to pick");
                var path = (await loop.ReadLineAsync())?.Trim();
                return string.IsNullOrEmpty(path) ? null : new FileResult(Path.GetFullPath(path));
            }

            /// <summary>
            /// Gives at most one file, while the platform picker lets the user choose several.
            /// </summary>
            public async Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options = null)
            {
                var file = await PickAsync(options);
                return file == null ? Array.Empty<FileResult>() : new[] { file };
            }
        }

        /// <summary>The clipboard keeps the text copied last and prints that it was copied.</summary>
        sealed class HostClipboard : IClipboard
        {
            readonly TextWriter output;
            string text;

            public HostClipboard(TextWriter output) { this.output = output; }

            public bool HasText => !string.IsNullOrEmpty(text);

            public event EventHandler<EventArgs> ClipboardContentChanged;

            public Task SetTextAsync(string text)
            {
                this.text = text;
                output.WriteLine($"[clipboard] {text}");
                ClipboardContentChanged?.Invoke(this, EventArgs.Empty);
                return Task.CompletedTask;
            }

            public Task<string> GetTextAsync() => Task.FromResult(text);
        }

        /// <summary>
        /// Fixed answers for model, maker, platform, idiom and type, rather than ones read from the
        /// device as MAUI's DeviceInfo does; only the name and version come from the machine.
        /// </summary>
        sealed class HostDeviceInfo : IDeviceInfo
        {
            public string Model => "Mac";
            public string Manufacturer => "Apple";
            public string Name => Environment.MachineName;
            public string VersionString => Environment.OSVersion.Version.ToString();
            public Version Version => Environment.OSVersion.Version;
            public DevicePlatform Platform => DevicePlatform.MacCatalyst;
            public DeviceIdiom Idiom => DeviceIdiom.Desktop;
            public DeviceType DeviceType => DeviceType.Physical;
        }

        /// <summary>
        /// The native side of a window, page or view: it holds the MAUI context and nothing native.
        /// Layouts measure and arrange their children as the platform asks them to; other views take
        /// the size they ask for, else none; views added to a layout get handlers too.
        /// </summary>
        sealed class HostElementHandler : IViewHandler
        {
            public bool HasContainer { get; set; }
            public object ContainerView => null;
            IView IViewHandler.VirtualView => VirtualView as IView;

            public Size GetDesiredSize(double widthConstraint, double heightConstraint)
            {
                if (VirtualView is not IView view)
                    return Size.Zero;
                var size = view is ICrossPlatformLayout layout ? layout.CrossPlatformMeasure(widthConstraint, heightConstraint) : Size.Zero;
                double width = view.Width >= 0 ? view.Width : size.Width, height = view.Height >= 0 ? view.Height : size.Height;
                return new Size(Math.Clamp(Math.Min(width, widthConstraint), view.MinimumWidth, Math.Max(view.MinimumWidth, view.MaximumWidth)),
                    Math.Clamp(Math.Min(height, heightConstraint), view.MinimumHeight, Math.Max(view.MinimumHeight, view.MaximumHeight)));
            }

            public void PlatformArrange(Rect frame) => (VirtualView as ICrossPlatformLayout)?.CrossPlatformArrange(new Rect(0, 0, frame.Width, frame.Height));

            /// <summary>Gives the element and the elements under it handlers, where they have none.</summary>
            internal static void Connect(IMauiContext context, IElement element)
            {
                element.Handler ??= new HostElementHandler(context, element);
                if (element is IVisualTreeElement tree)
                    foreach (var child in tree.GetVisualChildren().OfType<IElement>().ToList())
                        Connect(context, child);
            }

            public HostElementHandler(IMauiContext context, IElement element)
            {
                MauiContext = context;
                VirtualView = element;
            }

            public object PlatformView => null;
            public IElement VirtualView { get; private set; }
            public IMauiContext MauiContext { get; private set; }
            public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;
            public void SetVirtualView(IElement view) => VirtualView = view;
            public void UpdateValue(string property)
            {
                if (property == nameof(IContentView.Content) && VirtualView is IContentView { PresentedContent: IElement content })
                    Connect(MauiContext, content);
            }

            public void Invoke(string command, object args = null)
            {
                if (args is Microsoft.Maui.Handlers.LayoutHandlerUpdate update)
                    Connect(MauiContext, update.View);
                else if (command == nameof(IView.Focus) && args is FocusRequest request && VirtualView is IView view)
                {
                    // The keyboard focus moves to the view.
                    if (focused != null && focused.TryGetTarget(out var previous) && previous != view)
                        previous.IsFocused = false;
                    view.IsFocused = true;
                    focused = new WeakReference<IView>(view);
                    request.TrySetResult(true);
                }
                else if (command == nameof(IView.Unfocus) && VirtualView is IView unfocused)
                    unfocused.IsFocused = false;
            }

            static WeakReference<IView> focused;
            /// <summary>
            /// Does nothing here, while a MAUI handler lets go of its platform view when
            /// disconnected.
            /// </summary>
            public void DisconnectHandler() { }
        }
    }
}
