/*
 * Hands an encoded image to the iOS document picker so the user can export it. PickFolder writes
 * the stream to a file in the app cache directory and presents a UIDocumentPickerViewController
 * over that file. It returns a task that the picker's picked or cancelled event completes with the
 * chosen URL or null. The one shared instance holds the current picker and completion source
 * between calls, so a second PickFolder replaces both. Dispose unhooks the picker and clears the
 * shared instance, so the next Instance access builds a new one.
 */
using Foundation;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UIKit;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics.Text;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Storage;

namespace Syncfusion.Maui.ImageEditor;

/// <summary>
/// Service class for image saving.
/// </summary>
internal sealed class ImageSaveService : IDisposable
{

    #region Fields

    /// <summary>
    /// Created lazily by Instance and set back to null by InternalDispose.
    /// </summary>
    private static ImageSaveService? _instance;
    /// <summary>
    /// The picker currently shown, kept so its event handlers can be detached before it is replaced
    /// or disposed.
    /// </summary>
    private UIDocumentPickerViewController? _viewController;
    /// <summary>
    /// Completed by whichever picker event fires for the current PickFolder call. It is replaced on
    /// each call, so the handlers complete only the latest caller's task.
    /// </summary>
    private TaskCompletionSource<NSUrl?>? taskCompetedSource;

    #endregion

    #region Constructors

    [MethodImpl(MethodImplOptions.NoInlining)]
    private ImageSaveService()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets a singleton instance of the <see cref="ImageSaveService"/> class.
    /// </summary>
    internal static ImageSaveService Instance => _instance ??= new ImageSaveService();

    #endregion

    #region Public Methods

    /// <summary>
    /// Disposes the internal properties.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
        this.InternalDispose();
    }

    #endregion

    internal async Task<NSUrl?> PickFolder(string fileName, Stream stream)
    {
        // Created before anything else, so the handlers attached below always complete this call's
        // task.
        this.taskCompetedSource = new TaskCompletionSource<NSUrl?>();

        // Detaching handlers from the previous picker keeps a late event from it from completing
        // the new task.
        if (this._viewController != null)
        {
            this._viewController.DidPickDocumentAtUrls -= this.OnDidPickDocumentAtUrls;
            this._viewController.WasCancelled -= this.OnWasCancelled;
            this._viewController.Dispose();
            this._viewController = null;
        }

        var path = FileSystem.CacheDirectory;
        // For fileName "edit.png" this gives a file URL for edit.png inside the app cache
        // directory.
        var tempPath = NSUrl.FromFilename(path).AppendPathComponent(fileName);

        // Deleting first means File.Create starts from an empty file instead of leftovers from an
        // earlier export.
        if (File.Exists(tempPath.Path))
            File.Delete(tempPath.Path!);

        using (var fileStream = File.Create(tempPath.Path!))
        {
            // Rewinds the stream in case encoding left its position at the end; without this,
            // CopyTo would copy nothing.
            stream.Seek(0, SeekOrigin.Begin);
            stream.CopyTo(fileStream);
        }

        this._viewController = new UIDocumentPickerViewController(new[] { tempPath }, false);
        this._viewController.DidPickDocumentAtUrls += this.OnDidPickDocumentAtUrls;
        this._viewController.WasCancelled += this.OnWasCancelled;
        AppResource.Root.PresentViewController(this._viewController, true, null);

        // Waits until OnDidPickDocumentAtUrls or OnWasCancelled sets the result; if neither fires,
        // this await never finishes.
        return await this.taskCompetedSource.Task;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDidPickDocumentAtUrls(object? sender, UIDocumentPickedAtUrlsEventArgs e)
    {
        // Takes the first picked URL; an empty or missing list gives null, the same result as a
        // cancel.
        NSUrl? url = e?.Urls?.Length > 0 ? e.Urls[0] : null;
        this.taskCompetedSource?.SetResult(url);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnWasCancelled(object? sender, EventArgs e)
    {
        this.taskCompetedSource?.SetResult(null);
    }

    /// <summary>
    /// Performs the same detachment as PickFolder, then drops the shared instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InternalDispose()
    {
        if (this._viewController != null)
        {
            this._viewController.DidPickDocumentAtUrls -= this.OnDidPickDocumentAtUrls;
            this._viewController.WasCancelled -= this.OnWasCancelled;
            this._viewController.Dispose();
            this._viewController = null;
        }
        _instance = null;
    }
}

internal class ImagePickerDelegate : UIDocumentPickerDelegate
{
    private Action<NSUrl[]>? imageFileHandler;

    internal Action<NSUrl[]>? ImageFileHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => imageFileHandler = value;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void WasCancelled(UIDocumentPickerViewController controller)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void DidPickDocument(UIDocumentPickerViewController controller, NSUrl[] urls)
    {
        base.DidPickDocument(controller, urls);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void DidPickDocument(UIDocumentPickerViewController controller, NSUrl url)
    {
        base.DidPickDocument(controller, url);
    }
}
