/*
 * Provides strings from the embedded resource set JSON.LogisticsDock.Exception.ErrorMessage
 * through one shared instance, created on first request and reused afterwards.
 */
using System.Text;
using System.Resources;

namespace JSON.LogisticsDock
{
    /// <summary>
    /// 获取资源文件
    /// </summary>
    public class ResourceHelper
    {
        private ResourceManager rm;

        private static ResourceHelper ResourceHelperInstance;

        private ResourceHelper() 
        {
            // Reads from the assembly that defines this class, using the fully qualified base
            // name.
            rm = new ResourceManager("JSON.LogisticsDock.Exception.ErrorMessage",this.GetType().Assembly);
        }

        /// <summary>
        /// 创建资源文件的帮助类
        /// </summary>
        /// <returns></returns>
        public static ResourceHelper CreateResourceHelperInstance() 
        {
            if (ResourceHelperInstance == null)
            {
                ResourceHelperInstance = new ResourceHelper();
            }
            return ResourceHelperInstance;
        }

        /// <summary>
        /// 通过资源名称获取资源名称
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        public string GetResourceStringByName(string resourceName) 
        {            
            // Looks up with the current UI culture and returns null when no resource has that
            // name.
            return rm.GetString(resourceName);
        }
    }
}
