/*
 * Saves an edited image on iOS and reads back picked image files. SaveImage builds a default path
 * under the temp directory when no path is given and lets ImageSaving handlers set or cancel the
 * target. It writes JPEG output straight to that path and sends PNG output through
 * ImageSaveService's picker and a coordinated write. It then presents the export view and raises
 * ImageSaved. GetImage walks the picked URLs and completes the caller's task with the relative
 * path of the first file it can access.
 */
using System;
using UIKit;
using Foundation;
using System.IO;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ImageEditor
{
    internal static class NativeHelper
    {
        /// <summary>
        /// Declared async void, so callers cannot await it; the end of the save is seen only
        /// through the ImageSaved event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static async void SaveImage(UIImage image, Stream imageStream, IImageEditor imageEditorInfo, ImageFileType imageFileType, string? filePath, string fileName, View layoutView, Size? requiredSize)
        {
            string? fileUri = null;
            string? filecachedUri = null;
            // With no caller path, a default of temp/Documents/ImageEditor/fileName is offered to
            // the saving handlers; for "a.jpg" it ends in ImageEditor/a.jpg.
            if (filePath == null)
            {
                string tempPath = Path.GetTempPath();
                string filecachedPath = Path.Combine(tempPath, "Documents", "ImageEditor");

                if (!Directory.Exists(filecachedPath))
                    Directory.CreateDirectory(filecachedPath);

                filecachedUri = Path.Combine(filecachedPath, fileName);
            }

            ImageSavingEventArgs savingArgs = new ImageSavingEventArgs(imageFileType, fileUri, filecachedUri);

            imageEditorInfo.InvokeImageSaving(savingArgs);

            // From here on, the path used is whatever FilePath the ImageSaving handlers leave on
            // the args.
            fileUri = savingArgs.FilePath;

            // A null path raises ImageSaved with a null Location and writes nothing. This check
            // runs before Cancel, so a cancelled save with no path still raises ImageSaved.
            if (fileUri == null)
            {
                imageEditorInfo.RaiseImageSaved(new ImageSavedEventArgs() { Location = null });
                return;
            };

            if (savingArgs.Cancel)
                return;

            // Settings are saved only once a path is set and the save was not cancelled.
            imageEditorInfo.SaveSettings();

            if (imageFileType == ImageFileType.Jpeg)
            {
                // Quality 1 is the highest JPEG quality; the data is written to fileUri without an
                // atomic write.
                var fileData = image.AsJPEG(1);
                fileData.Save(NSUrl.FromFilename(fileUri), false, out NSError error);
            }

            if (imageFileType == ImageFileType.Png)
            {
                // Waits on the document picker, which is offered a cached copy of the PNG stream;
                // the folder URL comes back null on cancel.
                Task<NSUrl?> taskCompetedSource = ImageSaveService.Instance.PickFolder(fileName, imageStream);
                NSUrl? folderUrl = await taskCompetedSource;

                if (folderUrl != null)
                {
                    // Appends fileName as a non-directory component, so the PNG lands at
                    // folder/fileName.
                    NSUrl newFileURL = folderUrl.Append(fileName, false);
                    var coordinator = new NSFileCoordinator();
                    // The write runs inside a file coordinator with security-scoped access started
                    // on the folder and the new file URL. The PNG data is written only when access
                    // to the file URL is granted.
                    coordinator.CoordinateWrite(newFileURL, 0, out NSError? coordinatedError, (fileUrl) =>
                    {
                        folderUrl.StartAccessingSecurityScopedResource();
                        if (newFileURL.StartAccessingSecurityScopedResource())
                        {
                            var fileData = image.AsPNG();
                            var savedFile1 = fileData.Save(fileUrl, false, out NSError? error);
                        }
                    });
                }
            }

            Action? didDismiss = null;
            didDismiss = () =>
            {
                imageEditorInfo.RaiseImageSaved(new ImageSavedEventArgs() { Location = fileUri });
            };

            // didDismiss is passed as the presentation's completion handler. ImageSaved, with
            // fileUri as Location, is therefore raised after the export view is shown, for both
            // JPEG and PNG.
            AppResource.Root.PresentViewController(AppResource.ExportFileManager, true, didDismiss);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GetImage(NSUrl[] urls, TaskCompletionSource<string?> tcs)
        {
            // URLs are tried in order; since TrySetResult does nothing once the task is complete,
            // the first URL that passes the checks decides the result.
            foreach (NSUrl? fileUrl in urls)
            {
                NSUrl openURL;
                var fileExtend = fileUrl.PathExtension; // to get the file extension
                var itemUrl = fileUrl.RelativePath; // PATH

                // Only file-scheme URLs whose security-scoped access starts are considered. Others
                // are skipped, and if none qualifies the task is left incomplete.
                if ($"{fileUrl.Scheme}" == "file")
                {
                    if (fileUrl.StartAccessingSecurityScopedResource())
                    {
                        // Both cases check the same local path and return the relative path. The
                        // svg case returns at once, while other extensions break out and the loop
                        // continues without changing the result.
                        switch (fileExtend)
                        {
                            case "svg":
                                openURL = fileUrl;

                                var localUrl = NSUrl.FromFilename(openURL.Path!);
                                if (localUrl == null
                                    || string.IsNullOrEmpty(localUrl.Path)
                                    || string.IsNullOrEmpty(itemUrl))
                                {
                                    tcs.TrySetResult(null);
                                    return;
                                }

                                tcs.TrySetResult(itemUrl);

                                return;
                            default:
                                openURL = fileUrl;

                                var localPng = NSUrl.FromFilename(openURL.Path!);
                                if (localPng == null
                                    || string.IsNullOrEmpty(localPng.Path)
                                    || string.IsNullOrEmpty(itemUrl))
                                {
                                    tcs.TrySetResult(null);
                                    return;
                                }

                                tcs.TrySetResult(itemUrl);

                                break;
                        }
                    }
                }
            }
        }
    }
}
