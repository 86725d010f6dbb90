using System.Collections.ObjectModel;
using MenuMakerDesktop.Common;
using MenuMakerDesktop.Entities;
using SkiaSharp;
using Entry = MenuMakerDesktop.Entities.Entry;
using Menu = MenuMakerDesktop.Entities.Menu;

namespace MenuMakerDesktop.ViewModels;

/// <summary>
/// The menu editor: the menu's file and its entries. Leaving it sends the menu back as
/// "Selected", so the gallery refreshes it.
/// </summary>
public class MenuEditorViewModel : BaseViewModel
{
    const float PixelsPerInch = 40;

    public Menu Menu { get; }

    public MenuFile MenuFile { get; }

    public ObservableCollection<Entry> Entries { get; }

    public MenuEditorViewModel(Menu menu)
    {
        Menu = menu;
        DisplayTitle = menu.Title;
        MenuFile = JsonFile.Read<MenuFile>(Path.Combine(FileMgmtService.LocalDirectory, menu.FileName)) ?? new MenuFile();
        Entries = new ObservableCollection<Entry>((MenuFile.Entries ?? new List<Entry>()).OrderBy(e => e.Sort));
    }

    /// <summary>The menu goes back without its thumbnail, so the gallery draws it anew.</summary>
    public void Close()
    {
        Menu.Thumbnail = null;
        MessagingCenter.Send(this, "Selected", Menu);
    }

    /// <summary>
    /// Draws the first page of the menu stored under fileName (its paper, background and entry
    /// texts) as a PNG beside the menu file, and returns the image's file name.
    /// </summary>
    public static string GenerateImage(string fileName)
    {
        var menuFile = JsonFile.Read<MenuFile>(Path.Combine(FileMgmtService.LocalDirectory, fileName));
        if (menuFile == null)
            return null;

        int width = (int)Math.Max(1, (menuFile.PaperWidth > 0 ? menuFile.PaperWidth : 8.5) * PixelsPerInch);
        int height = (int)Math.Max(1, (menuFile.PaperHeight > 0 ? menuFile.PaperHeight : 11) * PixelsPerInch);
        using var surface = SKSurface.Create(new SKImageInfo(width, height));
        var canvas = surface.Canvas;
        canvas.Clear(SKColors.White);

        if (menuFile.SelectedPageBackgrounds != null && menuFile.SelectedPageBackgrounds.TryGetValue(0, out var background))
        {
            var backgroundPath = Path.Combine(FileMgmtService.LocalDirectory, "Media", background);
            if (File.Exists(backgroundPath))
            {
                using var image = SKBitmap.Decode(backgroundPath);
                if (image != null)
                    canvas.DrawBitmap(image, new SKRect(0, 0, width, height));
            }
            else if (SKColor.TryParse(background, out var color))
                canvas.Clear(color);
        }

        using var font = new SKFont { Size = PixelsPerInch / 4 };
        using var paint = new SKPaint { Color = SKColors.Black, IsAntialias = true };
        float y = font.Size * 2;
        foreach (var entry in (menuFile.Entries ?? new List<Entry>()).OrderBy(e => e.Sort))
        {
            var text = entry.Type switch
            {
                TypeSelection.Heading => entry.Heading,
                TypeSelection.Item => string.Join("  ", new[] { entry.Item, entry.ItemPrice1 }.Where(t => !string.IsNullOrEmpty(t))),
                _ => entry.Text
            };
            if (string.IsNullOrEmpty(text))
                continue;
            canvas.DrawText(text, font.Size, y, font, paint);
            y += font.Size * 1.5f;
        }

        var thumbnail = Path.ChangeExtension(fileName, ".png");
        using var data = surface.Snapshot().Encode(SKEncodedImageFormat.Png, 100);
        using var stream = File.Create(Path.Combine(FileMgmtService.LocalDirectory, thumbnail));
        data.SaveTo(stream);
        return thumbnail;
    }
}
