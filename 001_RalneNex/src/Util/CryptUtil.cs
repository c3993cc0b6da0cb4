/*
 * Hashes a stream with SHA-256, reading from its current position to the end, and returns 64
 * lowercase hex characters.
 */
using System.IO;
using System.Security.Cryptography;

namespace RalneNex.Util;

public static class CryptUtil
{
    /// <summary>
    /// ストリームの SHA-256 を 16 進文字列(小文字)で返します。
    /// </summary>
    public static async Task<string> CalcSha256Async(Stream stream)
    {
        return Convert.ToHexStringLower(await SHA256.HashDataAsync(stream));
    }
}
