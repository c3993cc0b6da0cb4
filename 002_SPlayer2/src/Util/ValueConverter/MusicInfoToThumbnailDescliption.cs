/*
 * Builds a one-line status caption for a multi-binding from a play state and a title, in the form
 * "[state text][title]". The state text comes from XmlMessageUtil.GetMessageAsAid, called with one
 * of the three message keys below. Input that is not a PlayState followed by a string yields the
 * fixed SoonText. The conversion only works one way.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using RalneNex.Util;
using static SPlayer2.Model.Player.AudioPlayer;

namespace SPlayer2.Util.ValueConverter;

/// <summary>
/// 再生中ファイルの情報をシステム情報表示用文字列に変換する
/// </summary>
internal class MusicInfoToThumbnailDescliption : IMultiValueConverter
{
    /// <summary> ソーステキストフォーマット 停止中 </summary>
    private const string Stopped  = "MusicInfoToThumbnailDescliptionStopped";
    /// <summary> ソーステキストフォーマット 再生中 </summary>
    private const string Playing  = "MusicInfoToThumbnailDescliptionPlaying";
    /// <summary> ソーステキストフォーマット 一時停止中 </summary>
    private const string Paused   = "MusicInfoToThumbnailDescliptionPaused";
    
    #pragma warning disable CA1305
    /// <summary> システム情報表示用文字列 </summary>
    private readonly string SoonText = string.Empty;
    #pragma warning restore CA1305

    #region 必要なインターフェースのメソッド(実装済み)

    /// <summary>
    ///  値を変換する
    /// </summary>
    /// <param name="values">
    /// 0:PlayState
    /// 1:再生時画面タイトル
    /// </param>
    /// <param name="targetType">不要な引数</param>
    /// <param name="parameter"> 不要な引数</param>
    /// <param name="culture">不要な引数</param>
    /// <returns></returns>
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // values must hold at least one element here, or indexing throws; values[1] is read only
        // once values[0] has matched a PlayState.
        if (values[0] is PlayState playState)
        {
            if (values[1] is string str)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append('[');
                // A PlayState outside these three cases appends nothing, so the caption starts
                // with "[]".
                switch (playState)
                {
                    case PlayState.Stopped:
                        builder.Append(XmlMessageUtil.GetMessageAsAid(Stopped));
                        break;
                    case PlayState.Playing:
                        builder.Append(XmlMessageUtil.GetMessageAsAid(Playing));
                        break;
                    case PlayState.Paused:
                        builder.Append(XmlMessageUtil.GetMessageAsAid(Paused));
                        break;
                }
                builder.Append(']');
                builder.Append('[');
                // Only CRLF pairs become spaces, so a title with a lone "\n" keeps that break; for
                // example, Playing with "A\r\nB" gives "[playing text][A B]".
                builder.Append(str.Replace("\r\n", " "));
                builder.Append(']');
                return builder.ToString();
            }
        }

        return SoonText;
    }
    
    /// <summary>
    /// サポート範囲外。
    /// </summary>
    /// <param name="value"></param>
    /// <param name="targetTypes"></param>
    /// <param name="parameter"></param>
    /// <param name="culture"></param>
    /// <returns></returns>
    /// <exception cref="NotImplementedException"></exception>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        // Converting a caption back into its values is not supported; a two-way binding that
        // reaches here throws.
        throw new NotImplementedException();
    }

    #endregion
    
}
