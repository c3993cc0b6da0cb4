/*
 * Converts objects to and from XML files with XmlSerializer. WriteXml replaces any existing file,
 * and ReadXml throws when the file is missing or its content does not match T.
 */
using System.IO;
using System.Xml.Serialization;

namespace RalneNex.Util;

/// <summary>
/// オブジェクトと XML ファイルの相互変換
/// </summary>
public static class XmlOutUtil
{
    public static T ReadXml<T>(string path)
    {
        using var stream = File.OpenRead(path);
        return (T)new XmlSerializer(typeof(T)).Deserialize(stream)!;
    }

    public static void WriteXml<T>(string path, T data)
    {
        using var stream = File.Create(path);
        new XmlSerializer(typeof(T)).Serialize(stream, data);
    }
}
