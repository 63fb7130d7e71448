/*
 * Null-tolerant helpers for reading values from XML, returning an empty string or null instead of
 * failing when the document, node or match is missing.
 */
using System.Xml;


namespace JSON.GTA
{
    /// <summary>
    /// XmlNode的AOP方法类
    /// </summary>
    public static class XmlNodeExt
    {
        /// <summary>
        /// 返回第一个具有指定名称的元素的内部文本（去除首尾空白），找不到时返回空字符串。
        /// </summary>
        /// <param name="document"></param>
        /// <param name="tagName">要匹配的限定名称。这是要保留在 XML 文档中的完全限定名称。</param>
        /// <returns></returns>
        public static string GetElementInnerText(this XmlDocument document, string tagName)
        {
            // Only the first element with the tag is read. A null document, no match, or inner
            // text that is empty or only whitespace all give an empty string.
            if (document != null)
            {
                XmlNodeList nodeList = document.GetElementsByTagName(tagName);

                if (nodeList.Count > 0)
                {
                    string innerText = nodeList[0].InnerText;

                    if (!string.IsNullOrWhiteSpace(innerText))
                    {
                        return innerText.Trim();
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 获取XmlNode的属性值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetAttributeValue(this XmlNode node, string name)
        {
            if (node != null)
            {
                XmlAttribute attribute = node.Attributes[name];
                if (attribute != null)
                {
                    return attribute.Value;
                }
            }

            // Returns null, not an empty string, when the node is null or has no such attribute.
            return null;
        }
    }
}
