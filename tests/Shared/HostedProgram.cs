using System.IO.Pipes;
using System.Reflection;
using Microsoft.Maui.ApplicationModel;

namespace HostedPrograms;

/// <summary>
/// A program started through its own entry point (host stand-in included) on a thread of its own,
/// with a fresh data folder; lines written to its input answer its alerts and pickers, and ending
/// the input ends it.
/// </summary>
abstract class HostedProgram : IDisposable
{
    readonly AnonymousPipeServerStream _inputPipe = new(PipeDirection.Out);
    readonly StreamWriter _input;
    readonly StringWriter _output = new();
    readonly TextWriter _writer;
    readonly Thread _main;
    Exception _failure;

    protected HostedProgram(Assembly program, string dataHome, string[] args = null)
    {
        DataHome = dataHome ?? Directory.CreateTempSubdirectory("hosted-").FullName;
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
        _input = new StreamWriter(_inputPipe) { AutoFlush = true };
        Console.SetIn(new StreamReader(new AnonymousPipeClientStream(PipeDirection.In, _inputPipe.ClientSafePipeHandle)));
        // The synchronized writer locks on itself while it writes; Output takes the same lock.
        _writer = TextWriter.Synchronized(_output);
        Console.SetOut(_writer);
        var main = program.EntryPoint;
        _main = new Thread(() =>
        {
            try { main.Invoke(null, new object[] { args ?? Array.Empty<string>() }); }
            catch (TargetInvocationException e) { _failure = e.InnerException; }
        });
        _main.Start();
    }

    public string DataHome { get; }

    public string Output { get { lock (_writer) return _output.ToString(); } }

    public Task<T> OnMainAsync<T>(Func<T> work) => MainThread.InvokeOnMainThreadAsync(work);

    public Task OnMainAsync(Action work) => MainThread.InvokeOnMainThreadAsync(work);

    public void Answer(string line) => _input.WriteLine(line);

    /// <summary>Waits until the condition, checked on the program's main thread once a page is shown, holds.</summary>
    public Task WaitForAsync(Func<bool> condition) =>
        PollAsync(async () => Output.Contains("[page]") && await MainThread.InvokeOnMainThreadAsync(condition));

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
            // A main thread that stopped answering ends the wait at the deadline too.
            if (await condition().WaitAsync(TimeSpan.FromTicks(Math.Max(0, (deadline - DateTime.UtcNow).Ticks)) + TimeSpan.FromSeconds(1)))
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
