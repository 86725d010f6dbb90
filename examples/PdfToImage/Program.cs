// Example: does the host's part for the PDF page to image converter. It loads the PDF named on the
// command line, converts page N (counted from 1) to a PNG file and prints the page count and the
// image size. Usage: PdfToImage <file.pdf> <page> [<out.png>] [<password>]
using SkiaSharp;
using Syncfusion.Maui.PdfToImageConverter;

if (args.Length < 2)
{
    Console.Error.WriteLine("usage: PdfToImage <file.pdf> <page> [<out.png>] [<password>]");
    return 2;
}
int page = int.Parse(args[1]);
string output = args.Length > 2 ? args[2] : $"{Path.GetFileNameWithoutExtension(args[0])}-page{page}.png";

// The converter takes the stream and disposes it with itself.
using PdfToImageConverter converter = new PdfToImageConverter();
if (args.Length > 3)
    converter.Load(File.OpenRead(args[0]), args[3]);
else
    converter.Load(File.OpenRead(args[0]));
Console.WriteLine($"{args[0]}: {converter.PageCount} pages");

using (Stream png = await converter.ConvertToImageAsync(page - 1, 2f))
using (FileStream file = File.Create(output))
    png.CopyTo(file);

using SKCodec codec = SKCodec.Create(output);
Console.WriteLine($"page {page} -> {output}: {codec.Info.Width} x {codec.Info.Height} pixels");
return 0;
