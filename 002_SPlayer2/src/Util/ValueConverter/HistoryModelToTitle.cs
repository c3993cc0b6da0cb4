/*
 * A WPF binding converter that shows a history entry's title, or a fallback text when the bound
 * value is not a HistoryModel.
 */
using System.Windows.Data;
using SPlayer2.Model.History;
using System;
using RalneNex.Util;

namespace SPlayer2.Util.ValueConverter;

/// <summary>
/// 履歴モデルからタイトルを返します。
/// </summary>
internal class HistoryModelToTitle : IValueConverter
{
    /// <summary>
    /// This is a message key passed to XmlMessageUtil.GetMessageAsAid, not the text that is
    /// displayed.
    /// </summary>
    private const string EMPTY = "HistoryModelToTitle";

    /// <summary>
    /// 履歴モデルからタイトルを返します。
    /// </summary>
    public object Convert(object value,
        Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
    {
        // A null value or any other type falls through to the fallback message.
        if (value is HistoryModel model)
        {
            return model.Title;
        }

        return XmlMessageUtil.GetMessageAsAid(EMPTY);
    }

    /// <summary>
    /// 逆変換はサポートしません。
    /// </summary>
    public object ConvertBack(object value,
        Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
