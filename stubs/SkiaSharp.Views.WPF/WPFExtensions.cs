// Stand-in for the SkiaSharp.Views.WPF library, written for this project. It holds only the member
// the program calls: copying an SKBitmap into a WPF WriteableBitmap.
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SkiaSharp.Views.WPF;

/// <summary>
/// Conversions from SkiaSharp types to WPF types.
/// </summary>
public static class WPFExtensions
{
    /// <summary>
    /// Copies the bitmap's pixels into a new 96-dpi Pbgra32 WriteableBitmap, converting them to
    /// premultiplied BGRA first when the bitmap has another colour or alpha type. The result owns
    /// its pixels, so the SKBitmap may be disposed afterwards. It is not frozen and belongs to the
    /// calling thread.
    /// </summary>
    public static WriteableBitmap ToWriteableBitmap(this SKBitmap bitmap)
    {
        ArgumentNullException.ThrowIfNull(bitmap);
        int width = bitmap.Width;
        int height = bitmap.Height;
        if (width <= 0 || height <= 0)
        {
            throw new ArgumentException("The bitmap has no pixels.", nameof(bitmap));
        }

        var result = new WriteableBitmap(width, height, 96, 96, PixelFormats.Pbgra32, null);
        var rect = new Int32Rect(0, 0, width, height);
        bool sameLayout = bitmap.ColorType == SKColorType.Bgra8888
            && bitmap.AlphaType is SKAlphaType.Premul or SKAlphaType.Opaque;
        IntPtr pixels = bitmap.GetPixels();

        if (sameLayout && pixels != IntPtr.Zero)
        {
            result.WritePixels(rect, pixels, bitmap.RowBytes * height, bitmap.RowBytes);
            return result;
        }

        var info = new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Premul);
        byte[] converted = new byte[info.BytesSize];
        GCHandle pin = GCHandle.Alloc(converted, GCHandleType.Pinned);
        try
        {
            using SKPixmap? source = bitmap.PeekPixels();
            if (source is null || !source.ReadPixels(info, pin.AddrOfPinnedObject(), info.RowBytes))
            {
                throw new ArgumentException(
                    $"Cannot convert a {bitmap.ColorType}/{bitmap.AlphaType} bitmap to BGRA.", nameof(bitmap));
            }
        }
        finally
        {
            pin.Free();
        }
        result.WritePixels(rect, converted, info.RowBytes, 0);
        return result;
    }
}
