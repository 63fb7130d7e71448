/*
 * Lazily creates one shared ResourceManager over the JSON.GTA.Exceptions.ErrorMessage resources in
 * this assembly and looks up strings by name through it.
 */
using System.Resources;

namespace JSON.GTA.Exceptions
{
    public class ResourceHelper
    {
        private static ResourceHelper ResourceHelperInstance;
        private ResourceManager rm = null;

        /// <summary>
        /// 构造函数透明化
        /// </summary>
        private ResourceHelper()
        {
            rm = new ResourceManager("JSON.GTA.Exceptions.ErrorMessage", this.GetType().Assembly);
        }

        /// <summary>
        /// 用到很少的个别方式，使用建立创建  快速根据资源的名称获取资源的内容
        /// </summary>
        /// <returns></returns>
        public static ResourceHelper CreateResourceHelperInstance()
        {
            // The first call builds the instance, and later calls return it, so all callers share
            // one ResourceManager.
            if (ResourceHelperInstance == null)
            {
                ResourceHelperInstance = new ResourceHelper();
            }

            return ResourceHelperInstance;
        }

        /// <summary>
        /// 根据函数进行响应
        /// </summary>
        /// <param name="resourceName">资源的名称</param>
        /// <returns>资源的内容</returns>
        public string GetResourceStringByName(string resourceName)
        {
            // ResourceManager.GetString uses the current UI culture and returns null when no entry
            // has this name.
            return rm.GetString(resourceName);
        }


    }
}
