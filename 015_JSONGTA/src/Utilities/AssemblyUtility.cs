/*
 * Reads a named manifest resource from an assembly, or loads an assembly file and constructs a
 * named type from it, wrapping any failure in one exception that names the file.
 */
using System;
using System.IO;
using System.Reflection;

namespace JSON.GTA.Utilities
{
    public class AssemblyUtility
    {
        public static Stream GetFileFromAssembly(Assembly assembly, string fileName)
        {
            // Returns null when the assembly has no resource with exactly this name.
            return assembly.GetManifestResourceStream(fileName);
        }
        /// <summary>
        /// 动态加载程序集
        /// </summary>
        /// <param name="assemblyFileName">动态加载的文件地址</param>
        /// <param name="typeName">命名空间+类名</param>
        /// <param name="args">构造函数的参数</param>
        public static T CreateInstance<T>(string assemblyFileName, string typeName, params object[] args)
        {
            try
            {
                Assembly assembly = Assembly.UnsafeLoadFrom(assemblyFileName);

                Type type = assembly.GetType(typeName);

                object instance = assembly.CreateInstance(typeName, false, BindingFlags.CreateInstance,
                    null, args, null, null);

                // CreateInstance returns null when the type name is not found; throwing here sends
                // that case into the wrapping catch below.
                if (instance == null)
                    throw new ArgumentOutOfRangeException(typeName);

                return (T)instance;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("动态加载“{0}”文件出错，出错的原因：{1}。", assemblyFileName, ex.Message), ex);
            }
        }
    }
}
