using System.IO.Pipes;
using System.Reflection;
using MenuMakerDesktop.Views;
using Microsoft.Maui.ApplicationModel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MenuMakerDesktop.Tests;

/// <summary>
/// The program started through its own Main (host stand-in included) on a thread of its own, with
/// a fresh data folder; lines written to its input answer its alerts, and ending the input ends it.
/// </summary>
sealed class RunningApp : IDisposable
{
    readonly AnonymousPipeServerStream _inputPipe = new(PipeDirection.Out);
    readonly StreamWriter _input;
    readonly StringWriter _output = new();
    readonly Thread _main;
    Exception _failure;

    public string DataHome { get; }

    public string AppFolder => Path.Combine(DataHome, "MenuMakerDesktop");

    public string Output { get { lock (_output) return _output.ToString(); } }

    RunningApp(string dataHome, Action<string> prepare)
    {
        // A run is a process of its own: the previous run's message handlers go with it.
        var handlers = typeof(WeakReferenceMessengerT).GetField("_handlers", BindingFlags.NonPublic | BindingFlags.Instance);
        handlers.SetValue(WeakReferenceMessengerT.Main, Activator.CreateInstance(handlers.FieldType));
        DataHome = dataHome ?? Directory.CreateTempSubdirectory("menumaker-").FullName;
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
        prepare?.Invoke(AppFolder);
        _input = new StreamWriter(_inputPipe) { AutoFlush = true };
        Console.SetIn(new StreamReader(new AnonymousPipeClientStream(PipeDirection.In, _inputPipe.ClientSafePipeHandle)));
        Console.SetOut(TextWriter.Synchronized(_output));
        var main = typeof(Program).Assembly.EntryPoint;
        _main = new Thread(() =>
        {
            try { main.Invoke(null, new object[] { Array.Empty<string>() }); }
            catch (TargetInvocationException e) { _failure = e.InnerException; }
        });
        _main.Start();
    }

    /// <summary>Starts the program and waits for its gallery page.</summary>
    public static async Task<RunningApp> StartAsync(string dataHome = null, Action<string> prepare = null)
    {
        var app = new RunningApp(dataHome, prepare);
        await app.WaitForOutputAsync("[page] MenuView");
        return app;
    }

    public MenuView Gallery => (MenuView)((IShellContentController)Shell.Current.Items[0].Items[0].Items[0]).Page;

    public Task<T> OnMainAsync<T>(Func<T> work) => MainThread.InvokeOnMainThreadAsync(work);

    public Task OnMainAsync(Action work) => MainThread.InvokeOnMainThreadAsync(work);

    public void Answer(string line) => _input.WriteLine(line);

    /// <summary>Waits until the condition, checked on the program's main thread, holds.</summary>
    public Task WaitForAsync(Func<bool> condition) => PollAsync(() => MainThread.InvokeOnMainThreadAsync(condition));

    public Task WaitForOutputAsync(string text) => PollAsync(() => Task.FromResult(Output.Contains(text)));

    async Task PollAsync(Func<Task<bool>> condition)
    {
        var deadline = DateTime.UtcNow.AddSeconds(15);
        while (true)
        {
            if (_failure != null)
                throw new InvalidOperationException("The program failed.", _failure);
            if (!_main.IsAlive)
                throw new InvalidOperationException("The program ended.\n" + Output);
            if (await condition())
                return;
            if (DateTime.UtcNow > deadline)
                throw new TimeoutException("Condition not met. Output:\n" + Output);
            await Task.Delay(50);
        }
    }

    /// <summary>Ends the input, as the program's user does; the program ends.</summary>
    public void Dispose()
    {
        _input.Dispose();
        if (!_main.Join(TimeSpan.FromSeconds(20)))
            throw new TimeoutException("The program did not end when its input ended.");
        Application.Current = null;
        if (_failure != null)
            throw new InvalidOperationException("The program failed.", _failure);
    }
}
