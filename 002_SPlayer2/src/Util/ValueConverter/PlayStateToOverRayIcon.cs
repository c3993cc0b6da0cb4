/*
 * Turns a play state into a 32×32 bitmap for use as an overlay icon. One of three glyphs from the
 * Segoe Fluent Icons font is drawn in bold black over a nearly opaque white square with a black
 * border. A new bitmap is rendered on every conversion.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using static SPlayer2.Model.Player.AudioPlayer;

namespace SPlayer2.Util.ValueConverter;

/// <summary>
/// 再生状態を表すOverlayIconを生成するコンバーター。
/// </summary>
internal class PlayStateToOverRayIcon : IValueConverter
{
    /// <summary> FontFamily </summary>
    private const string FONT_NAME = "Segoe Fluent Icons";
    /// <summary> カルチャ情報用ENコード </summary>
    private const string CULTURE_EN = "en-us";
    
    /// <summary>
    ///  値を変換する
    /// </summary>
    /// <param name="value"></param>
    /// <param name="targetType"></param>
    /// <param name="parameter"></param>
    /// <param name="culture"></param>
    /// <returns></returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        string text;

        // The direct cast throws if the binding supplies anything other than a PlayState.
        PlayState state = (PlayState)value;
        if( state == PlayState.Playing )
        {
            text = "\uE768";
        }
        else if( state == PlayState.Paused )
        {
            text = "\uE769";
        }
        else
        {
            // Stopped and any other state share this glyph.
            text = "\uE71A";
        }

        FontFamily fontFamily = new FontFamily(FONT_NAME);
        // Text is shaped with a fixed en-us culture, ignoring the culture argument, and with the
        // pixel-per-DIP scale read from a newly created Button.
        FormattedText textFormatted = new FormattedText(text,
            new CultureInfo(CULTURE_EN),
            FlowDirection.LeftToRight,
            new Typeface(
                fontFamily,
                FontStyles.Normal,
                FontWeights.Bold,
                default),
            24,
            Brushes.Black,
            VisualTreeHelper.GetDpi(new Button()).PixelsPerDip);

        //背景色の作成
        Brush back = new SolidColorBrush(Color.FromArgb(235, 255, 255, 255));

        DrawingVisual visual = new DrawingVisual();
        DrawingContext context = visual.RenderOpen();
        context.DrawRectangle(back, new Pen(Brushes.Black, 1), new Rect(0, 0, 32, 32));
        // The 24-unit glyph is offset by 4 on each axis so that it sits inside the 32-unit square.
        context.DrawText(textFormatted, new Point(4, 4));

        // Closing the context commits the drawing to the visual, so it must come before Render or
        // the bitmap would be empty.
        context.Close();

        // At 96 DPI one pixel equals one device-independent unit, so the 32-unit square fills the
        // bitmap exactly.
        RenderTargetBitmap render = new RenderTargetBitmap(32, 32, 96, 96, PixelFormats.Pbgra32);
        render.Render(visual);

        return render;
    }

    /// <summary>
    /// サポート範囲外
    /// </summary>
    /// <param name="value"></param>
    /// <param name="targetType"></param>
    /// <param name="parameter"></param>
    /// <param name="culture"></param>
    /// <returns></returns>
    /// <exception cref="NotImplementedException"></exception>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Turning an image back into a play state is not supported.
        throw new NotImplementedException();
    }
}
