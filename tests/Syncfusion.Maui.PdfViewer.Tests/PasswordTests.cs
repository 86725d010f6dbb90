namespace Syncfusion.Maui.PdfViewer.Tests;

public class PasswordTests
{
    [Fact]
    public async Task PasswordRequested_handler_gives_the_password_and_the_document_loads()
    {
        using var app = await RunningViewer.StartAsync();
        // TrySetResult rather than SetResult, so a second DocumentLoaded cannot throw inside the
        // viewer's event.
        var loaded = new TaskCompletionSource<DocumentLoadedEventArgs>();
        await app.OnMainAsync(() =>
        {
            // Both handlers are attached in the same main-thread call that sets DocumentSource, so
            // neither event can fire before it has a listener.
            app.Viewer.DocumentLoaded += (s, e) => loaded.TrySetResult(e);
            app.Viewer.PasswordRequested += (s, e) =>
            {
                e.Password = "secret";
                e.Handled = true;
            };
            app.Viewer.DocumentSource = RunningViewer.MakePdf("secret", (612, 792), (612, 792));
        });
        // The PDF is made with two pages, so a count of 2 shows the whole document opened with the
        // supplied password.
        Assert.Equal(2, (await loaded.Task.WaitAsync(TimeSpan.FromSeconds(15))).PageCount);
    }

    [Fact]
    public async Task Password_dialog_shows_a_wrong_password_until_the_entry_changes_then_opens_with_the_right_one()
    {
        using var app = await RunningViewer.StartAsync();
        var loaded = new TaskCompletionSource<DocumentLoadedEventArgs>();
        await app.OnMainAsync(() =>
        {
            app.Viewer.DocumentLoaded += (s, e) => loaded.TrySetResult(e);
            app.Viewer.DocumentSource = RunningViewer.MakePdf("secret", (612, 792));
        });
        // No PasswordRequested handler is attached here, so the viewer has to fall back to its own
        // dialog.
        var dialog = await app.OnMainAsync(() => app.Viewer.ScrollView.PasswordDialog);
        Assert.True(await app.OnMainAsync(() => dialog.IsOpen));

        await app.OnMainAsync(() => app.SubmitPassword("guess"));
        await app.WaitForAsync(() => dialog.PasswordEntry.HasError);
        Assert.Equal("The password you entered is wrong.", await app.OnMainAsync(() => dialog.PasswordEntry.ErrorText));
        // Any edit to the entry clears the error, even one that is not yet the right password.
        await app.OnMainAsync(() => dialog.PasswordEntry.Text = "s");
        Assert.False(await app.OnMainAsync(() => dialog.PasswordEntry.HasError));

        await app.OnMainAsync(() => app.SubmitPassword("secret"));
        Assert.Equal(1, (await loaded.Task.WaitAsync(TimeSpan.FromSeconds(15))).PageCount);
        Assert.False(await app.OnMainAsync(() => dialog.IsOpen));
    }
}
