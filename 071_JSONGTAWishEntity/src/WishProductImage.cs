using System;
using System.Collections.Generic;
using System.Linq;

namespace JSON.GTA.Wish.Entity
{
    /// <summary>
    /// 产品图片
    /// </summary>
    [Serializable]
    public class WishProductImage
    {
        /// <summary>
        /// 图片地址
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 由图片地址创建图片
        /// </summary>
        /// <param name="url">图片地址</param>
        public static WishProductImage Create(string url)
        {
            return new WishProductImage { Url = url };
        }

        /// <summary>
        /// 由一组图片地址创建图片
        /// </summary>
        /// <param name="urls">图片地址</param>
        public static WishProductImage[] Create(List<string> urls)
        {
            return urls.Select(Create).ToArray();
        }
    }
}
