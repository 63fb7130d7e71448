/*
 * Validation helpers that report problems through an out message and return true when a problem
 * was found, not when the input is valid. The string check compares a byte count from
 * StringUtility against inclusive bounds. The collection check merges the IDataErrorInfo.Error
 * texts of its items into one message.
 */
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JSON.GTA
{
    /// <summary>
    /// 验证数据工具类
    /// </summary>
    public static class VerifyUtility
    {
        /// <summary>
        /// A blank or whitespace-only source skips the length checks entirely and is an error only
        /// when isNotNull is set. Example: min 4, max 10 and a byte count of 12 produce a message
        /// saying the limit is exceeded by 2, and the method returns true.
        /// </summary>
        public static bool VerifyStringByteQtd(string title, string source, bool isNotNull, int minValue, int maxValue, out string errorMessage)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                if (isNotNull)
                {
                    errorMessage = string.Format("{0}不能为空", title);
                }
                else
                {
                    errorMessage = string.Empty;
                }
            }
            else
            {
                int byteNum = StringUtility.CountByteNumber(source);

                if (byteNum < minValue)
                {
                    errorMessage = string.Format("{0}必须大于或等于{1}个字节，还少{2}个字节", title, minValue, minValue - byteNum);
                }
                else if (byteNum > maxValue)
                {
                    errorMessage = string.Format("{0}必须小于或等于{1}个字节，已超过{2}个字节", title, maxValue, byteNum - maxValue);
                }
                else
                {
                    errorMessage = string.Empty;
                }
            }

            // true exactly when a message was produced, that is, when validation failed.
            return !string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// 验证集合
        /// </summary>
        /// <typeparam name="T">集合中元素的类型，必须继承接口IDataErrorInfo</typeparam>
        /// <param name="title">集合标题</param>
        /// <param name="collection">待验证的集合</param>
        /// <param name="isNotNull">是否允许为空</param>
        /// <param name="errorMessage">出错消息</param>
        /// <returns></returns>
        public static bool VerifyCollection<T>(string title, IList<T> collection, bool isNotNull, out string errorMessage) where T : IDataErrorInfo
        {
            // A null list is treated the same as an empty one.
            if (collection == null || collection.Count == 0)
            {
                if (isNotNull)
                {
                    errorMessage = string.Format("{0}必须包含一项", title);
                }
                else
                {
                    errorMessage = string.Empty;
                }
            }
            else
            {
                string tmpError;
                List<string> errorCollection = new List<string>();
                IDataErrorInfo data;

                // Only each item's Error property is consulted, not its per-property indexer. Null
                // items are skipped, and blank or repeated messages are dropped.
                foreach (var item in collection)
                {
                    data = item;

                    if (data != null)
                    {
                        tmpError = data.Error;

                        if (!(string.IsNullOrWhiteSpace(tmpError) || errorCollection.Contains(tmpError)))
                        {
                            errorCollection.Add(tmpError);
                        }
                    }
                }

                if (errorCollection.Count > 0)
                {
                    // Messages are joined in order of first appearance with "、" between them.
                    errorMessage = string.Join("、", errorCollection);
                }
                else
                {
                    errorMessage = string.Empty;
                }
            }

            return !string.IsNullOrEmpty(errorMessage);
        }
    }
}
