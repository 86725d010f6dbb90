/*
 * Checks the PDF-to-image converter against PDFs built in memory with PdfSharp, decoding its PNG
 * output with SkiaSharp to compare sizes and pixels. Each test builds its own document through
 * MakePdf, so page sizes are known exactly and image sizes can be predicted as points times scale
 * times Density. The tests cover loading with and without a password, converting one page or a
 * range, out-of-range and cancelled requests, and disposal. After disposal, later conversions are
 * expected to return empty streams rather than throw.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using SkiaSharp;
using Syncfusion.Maui.PdfToImageConverter;
using Xunit;

namespace Syncfusion.Maui.PdfToImageConverter.Tests;

public class PdfToImageConverterTests
{
    // Pixels a point at scale 1: the converter draws at least 2 pixels a point (the screen's scale, at least 2).
    private const int Density = 2;

    // A PDF whose pages have the given sizes in points, each with a black 50 x 30 box 10 points in from the top left.
    private static MemoryStream MakePdf(string? password, params (double Width, double Height)[] pages)
    {
        PdfDocument document = new PdfDocument();
        foreach ((double width, double height) in pages)
        {
            PdfPage page = document.AddPage();
            // Sizes are given in points, so a page's pixel size in the tests below is simply width
            // or height times scale times Density.
            page.Width = XUnit.FromPoint(width);
            page.Height = XUnit.FromPoint(height);
            using XGraphics graphics = XGraphics.FromPdfPage(page);
            graphics.DrawRectangle(XBrushes.Black, 10, 10, 50, 30);
        }
        if (password != null)
        {
            // Only the user password is needed to open the file; giving the owner password a
            // different value keeps the two from being the same.
            document.SecuritySettings.UserPassword = password;
            document.SecuritySettings.OwnerPassword = password + "-owner";
        }
        MemoryStream stream = new MemoryStream();
        // The false argument leaves the stream open so it can be rewound and handed to the
        // converter.
        document.Save(stream, false);
        // Saving leaves the position at the end, and reading from there would find no PDF.
        stream.Position = 0;
        return stream;
    }

    /// <summary>
    /// SKBitmap.Decode returns null for bytes it cannot decode, so this turns a bad PNG into a
    /// clear failure instead of a null reference later.
    /// </summary>
    private static SKBitmap Decode(Stream png) => SKBitmap.Decode(png) ?? throw new InvalidDataException("not an image");

    [Fact]
    public void Load_ReadsPageCount()
    {
        using PdfToImageConverter converter = new PdfToImageConverter(MakePdf(null, (100, 50), (100, 50), (100, 50)));

        Assert.Equal(3, converter.PageCount);
    }

    [Fact]
    public void Load_WithPassword_OpensEncryptedDocument()
    {
        using PdfToImageConverter locked = new PdfToImageConverter(MakePdf("secret", (100, 50), (100, 50)));
        using PdfToImageConverter converter = new PdfToImageConverter();

        converter.Load(MakePdf("secret", (100, 50), (100, 50)), "secret");

        // Opening an encrypted file without its password is expected to give zero pages rather
        // than throw.
        Assert.Equal(0, locked.PageCount);
        Assert.Equal(2, converter.PageCount);
        // A wrong password is refused, and no pages of the earlier document are left to convert.
        Assert.Throws<ArgumentException>(() => converter.Load(MakePdf("secret", (100, 50)), "wrong"));
        Assert.Equal(0, converter.PageCount);
    }

    [Fact]
    public void Load_KeepsPasswordForLaterLoads()
    {
        using PdfToImageConverter converter = new PdfToImageConverter(MakePdf("secret", (100, 50)), "secret");

        // No password is passed here, so this load only succeeds if the one given to the
        // constructor is reused.
        converter.Load(MakePdf("secret", (100, 50), (100, 50), (100, 50)));

        Assert.Equal(3, converter.PageCount);
    }

    [Fact]
    public async Task ConvertToImageAsync_RendersPageUprightAtScale()
    {
        using PdfToImageConverter converter = new PdfToImageConverter(MakePdf(null, (200, 100)));

        using Stream png = await converter.ConvertToImageAsync(0, 2f);
        using SKBitmap image = Decode(png);

        // 200 x 100 points at scale 2 and 2 pixels a point: 4 pixels a point.
        Assert.Equal((800, 400), (image.Width, image.Height));
        // The box's middle (35, 25 points from the top left) is black; the same place from the bottom left is white.
        Assert.True(image.GetPixel(35 * 4, 25 * 4).Red < 64);
        // The box spans 10 to 40 points down. If the page were drawn upside down, it would span 60
        // to 90 points down on this 100-point page, so point (35, 75) would turn black.
        Assert.Equal(SKColors.White, image.GetPixel(35 * 4, 75 * 4));
        // A point well to the right of the box, which covers only 10 to 60 points across.
        Assert.Equal(SKColors.White, image.GetPixel(150 * 4, 50 * 4));
    }

    [Fact]
    public async Task ConvertToImagesAsync_ConvertsInclusiveRangeOfNewStream()
    {
        using PdfToImageConverter converter = new PdfToImageConverter();

        // Start and end are zero-based and inclusive, so 1 to 2 selects the 120 x 60 and 140 x 70
        // pages. At scale 1 these become 240 x 120 and 280 x 140 pixels.
        Stream[] pngs = await converter.ConvertToImagesAsync(MakePdf(null, (100, 50), (120, 60), (140, 70)), 1, 2, 1f);

        Assert.Equal(new[] { (120 * Density, 60 * Density), (140 * Density, 70 * Density) },
            pngs.Select(png => { using SKBitmap image = Decode(png); return (image.Width, image.Height); }));
    }

    [Fact]
    public async Task ConvertToImagesAsync_WithoutRange_ConvertsEveryPage()
    {
        MemoryStream pdf = MakePdf(null, (100, 50), (120, 60), (140, 70));
        using PdfToImageConverter converter = new PdfToImageConverter(pdf);

        // Passing null for both start and end selects every page of the given stream.
        Stream[] pngs = await converter.ConvertToImagesAsync(pdf, null, null, 1f);

        Assert.Equal(3, pngs.Count(png => png.Length > 0));
    }

    [Fact]
    public async Task ConvertToImageAsync_IndexOutsidePages_Throws()
    {
        using PdfToImageConverter converter = new PdfToImageConverter(MakePdf(null, (100, 50), (100, 50)));

        // With two pages, index 2 is one past the last page, and -1 is before the first.
        await Assert.ThrowsAsync<ArgumentOutOfRangeException>(() => converter.ConvertToImageAsync(2, 1f));
        await Assert.ThrowsAsync<ArgumentOutOfRangeException>(() => converter.ConvertToImageAsync(-1, 1f));
    }

    [Fact]
    public async Task ConvertToImagesAsync_EndBeforeStart_Throws()
    {
        MemoryStream pdf = MakePdf(null, (100, 50), (100, 50), (100, 50));
        using PdfToImageConverter converter = new PdfToImageConverter(pdf);

        // An end index below the start index is refused before anything is rendered.
        await Assert.ThrowsAsync<ArgumentOutOfRangeException>(() => converter.ConvertToImagesAsync(pdf, 2, 1, 1f));
    }

    [Fact]
    public async Task ConvertToImagesAsync_EndPastLastPage_GivesEmptyStreams()
    {
        MemoryStream pdf = MakePdf(null, (100, 50), (100, 50));
        using PdfToImageConverter converter = new PdfToImageConverter(pdf);

        Stream[] pngs = await converter.ConvertToImagesAsync(pdf, 1, 3, 1f);

        // Range 1 to 3 on a two-page document still gives three streams: page 1 is rendered and
        // indices 2 and 3 come back empty. Math.Min clamps each length to 0 or 1, so only
        // emptiness is compared.
        Assert.Equal(new long[] { 1, 0, 0 }, pngs.Select(png => Math.Min(png.Length, 1)));
    }

    [Fact]
    public async Task ConvertToImagesAsync_Cancelled_Throws()
    {
        MemoryStream pdf = MakePdf(null, (100, 50));
        using PdfToImageConverter converter = new PdfToImageConverter(pdf);

        // The token is already cancelled. ThrowsAny also accepts subclasses such as
        // TaskCanceledException.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => converter.ConvertToImagesAsync(pdf, 0, 0, 1f, new CancellationToken(true)));
    }

    [Fact]
    public async Task Dispose_DisposesCallersStreamAndDocument()
    {
        MemoryStream pdf = MakePdf(null, (100, 50));
        PdfToImageConverter converter = new PdfToImageConverter(pdf);

        converter.Dispose();
        // A second Dispose must not throw.
        converter.Dispose();

        // A disposed MemoryStream reports CanRead as false, so this shows the converter disposed
        // the caller's stream.
        Assert.False(pdf.CanRead);
        using Stream png = await converter.ConvertToImageAsync(0, 1f);
        // After disposal the converter has no document, and a conversion yields an empty stream
        // instead of an exception.
        Assert.Equal(0, png.Length);
    }
}
