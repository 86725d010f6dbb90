using System.Reflection;
using HostedPrograms;
using MenuMakerDesktop.Views;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MenuMakerDesktop.Tests;

/// <summary>The app started through its own Main, as HostedProgram starts a program.</summary>
sealed class RunningApp : HostedProgram
{
    RunningApp(string dataHome, Action<string> prepare) : base(typeof(Program).Assembly, Prepare(dataHome, prepare))
    {
    }

    public string AppFolder => Path.Combine(DataHome, "MenuMakerDesktop");

    /// <summary>Starts the program and waits for its gallery page.</summary>
    public static async Task<RunningApp> StartAsync(string dataHome = null, Action<string> prepare = null)
    {
        var app = new RunningApp(dataHome, prepare);
        await app.WaitForOutputAsync("[page] MenuView");
        return app;
    }

    public MenuView Gallery => (MenuView)((IShellContentController)Shell.Current.Items[0].Items[0].Items[0]).Page;

    static string Prepare(string dataHome, Action<string> prepare)
    {
        // A run is a process of its own: the previous run's message handlers go with it.
        var handlers = typeof(WeakReferenceMessengerT).GetField("_handlers", BindingFlags.NonPublic | BindingFlags.Instance);
        handlers.SetValue(WeakReferenceMessengerT.Main, Activator.CreateInstance(handlers.FieldType));
        dataHome ??= Directory.CreateTempSubdirectory("menumaker-").FullName;
        prepare?.Invoke(Path.Combine(dataHome, "MenuMakerDesktop"));
        return dataHome;
    }
}
