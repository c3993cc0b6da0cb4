/*
 * Reads an instance property by name through reflection, public or not, and returns null when no
 * such property exists.
 */
using System.Reflection;

namespace RalneNex.Util;

public static class ReflectionUtil
{
    /// <summary>
    /// 非公開のものも含めてプロパティの値を取得します。
    /// </summary>
    public static object? GetProperty(object target, string name)
    {
        return target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(target);
    }
}
