/*
 * Turns the first embedded picture in a TagLib tag into a WPF ImageSource through a SkiaSharp
 * decode.
 */
using SkiaSharp;
using SkiaSharp.Views.WPF;
using System;
using System.Windows;
using System.Windows.Media;
using TagLib;

namespace SPlayer2.Util;

/// <summary>
/// アートワークユーティリティの機能を提供します。
/// </summary>
internal class PictureUtil
{
    /// <summary>
    /// 指定情報からアートワークを取得します。
    /// </summary>
    /// <param name="tag">TAG情報</param>
    /// <returns>アートワーク</returns>
    public static ImageSource GetPicture(Tag tag)
    {
        // A null tag, no pictures, undecodable data or any exception all return null, so callers
        // must handle a missing artwork.
        if (tag != null)
        {
            try
            {
                var pictures = tag.Pictures;
                if (pictures != null && pictures.Length > 0)
                {
                    var picture = pictures[0];
                    if (picture != null)
                    {
                        // The SKBitmap is disposed when this block exits, after the
                        // WriteableBitmap has been built from it.
                        using var bmp = SKBitmap.Decode(picture.Data.Data);
                        if (bmp == null) return null;
                        return bmp.ToWriteableBitmap();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        return null;
    }
}
