/*
 * Formats a tick count or a second count as "MM:SS" for display.
 */
using System;
using System.Text;

namespace SPlayer2.Util;

/// <summary>
/// 時間ユーティリティの機能を提供します。
/// </summary>
internal class TimeSpanUtil
{
    /// <summary>
    /// 指定ティックを
    /// 分秒単位に変換して返します。
    /// </summary>
    /// <param name="value">ティック</param>
    /// <returns>
    /// 分秒に変換後の時間
    /// </returns>
    public static string TicksToTime(double value)
    {
        // The double is rounded to a whole tick count before building the TimeSpan.
        var ticks = Convert.ToInt64(value);
        var t = new TimeSpan(ticks);
        StringBuilder sbr = new();
        // Whole minutes are truncated from TotalMinutes and do not wrap at an hour, so 75 minutes
        // 5 seconds gives "75:05".
        sbr.Append(((int)t.TotalMinutes).ToString("D2"));
        sbr.Append(':');
        sbr.Append(t.Seconds.ToString("D2"));
        return sbr.ToString();
    }

    /// <summary>
    /// 指定秒を
    /// 分秒単位に変換して返します。
    /// </summary>
    /// <param name="value">秒</param>
    /// <returns>
    /// 分秒に変換後の時間
    /// </returns>
    public static string SecondsToTime(double value)
    {
        // Convert.ToInt32 rounds rather than truncates: 3725.6 becomes 3726, which gives "62:06".
        var seconds = Convert.ToInt32(value);
        var t = new TimeSpan(0, 0, 0, seconds);
        StringBuilder sbr = new();
        sbr.Append(((int)t.TotalMinutes).ToString("D2"));
        sbr.Append(':');
        sbr.Append(t.Seconds.ToString("D2"));
        return sbr.ToString();
    }
}
