using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace SPlayer2.Util
{
    /// <summary>
    /// 数据库工具类
    /// </summary>
    internal class DataBaseUtil
    {
        /// <summary>
        /// 从程序集获取公司名称与产品名称
        /// </summary>
        /// <returns></returns>
        private static FileVersionInfo? GetVersionInfo()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // FileVersionInfo reads the executable's version resource, including the company and
            // product names used in the database path.
            return assembly != null ? FileVersionInfo.GetVersionInfo(assembly.Location) : null;
        }

        /// <summary>
        /// 从程序集获取上级目录
        /// </summary>
        /// <returns></returns>
        public static string? GetFilePath()
        {
            var versionInfo = GetVersionInfo();
            var baseDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Builds the path LocalApplicationData\<company>\<product>\DataBase.db; returns null
            // when either name is absent from the version resource.
            return versionInfo != null && versionInfo.CompanyName != null && versionInfo.ProductName != null ? Path.Combine(baseDir, versionInfo.CompanyName, versionInfo.ProductName, "DataBase.db"): null;
        }

        /// <summary>
        /// 设置程序数据库
        /// </summary>
        public static void SetupDataBase()
        {
            var dbPath = GetFilePath();
            // A null path gives false here, so the block is entered and each step below checks for
            // null.
            if (!File.Exists(dbPath))
            {
                var baseDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (baseDirectory != null && dbPath != null)
                {
                    // Copies the template database that sits next to the executable into the
                    // folder, created first on a first run; this throws if the template is missing.
                    Directory.CreateDirectory(Path.GetDirectoryName(dbPath)!);
                    File.Copy(Path.Combine(baseDirectory, "DataBase.db"), dbPath);
                }

                if (dbPath != null)
                {
                    // A copied template can keep its read-only attribute, which would prevent the
                    // database from being written, so the flag is removed.
                    var attributes = File.GetAttributes(dbPath);
                    if (attributes.HasFlag(FileAttributes.ReadOnly))
                    {
                        attributes &= ~FileAttributes.ReadOnly;
                        File.SetAttributes(dbPath, attributes);
                    }
                }
            }
        }
    }
}
