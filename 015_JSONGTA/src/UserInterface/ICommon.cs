using System;
using System.Collections.Generic;
using JSON.GTA.API.Contract;

namespace JSON.GTA.UserInterface
{
    /// <summary>
    /// 通用接口
    /// </summary>
    public interface ICommon
    {
        /// <summary>
        /// 映射窗口
        /// </summary>
        /// <typeparam name="TKey">键类型</typeparam>
        /// <typeparam name="TValue">值类型</typeparam>
        /// <param name="title">窗口标题</param>
        /// <param name="keys">键列表</param>
        /// <param name="values">值列表</param>
        /// <param name="canCancel">允许操作者取消映射</param>
        /// <param name="sourceMapping">原始映射</param>
        /// <param name="getKeyDisplayName">键列获取显示文本的委托</param>
        /// <param name="getValueDisplayName">值列获取显示文本的委托</param>
        /// <returns>映射关系</returns>
        Dictionary<TKey, TValue> Mapping<TKey, TValue>(string title, TKey[] keys, TValue[] values, bool canCancel = false, Dictionary<TKey, TValue> sourceMapping = null, Func<TKey, string> getKeyDisplayName = null, Func<TValue, string> getValueDisplayName = null) where TValue : IComparable;

        /// <summary>
        /// 使用号码池号码
        /// </summary>
        /// <param name="account">付款账号</param>
        /// <param name="numberType">号码类型</param>
        /// <param name="userName">操作者</param>
        /// <param name="useCount">请求使用号码数量</param>
        /// <param name="numberList">返回号码列表</param>
        /// <returns>true 成功,false 失败</returns>
        bool UseLogisticsNumber(ChinaPostAccount account, ChinaPostNumberType numberType, string userName, int useCount, ref Queue<string> numberList);

        /// <summary>
        /// 执行方法
        /// </summary>
        /// <param name="methodName">方法名</param>
        /// <param name="parameters">参数</param>
        void ExceMethod(string methodName, string parameters);
    }
}
