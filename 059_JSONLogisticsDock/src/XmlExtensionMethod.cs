/*
 * Provides two null-tolerant XML read helpers: one returns an attribute's value or null, and the
 * other returns the trimmed text of the first element with a given tag name, or an empty string.
 * VerifyAccount relies on the second one to read VerifyResult.
 */
namespace JSON.LogisticsDock
{
    using System;
    using System.Web;
    using System.Xml;
    /// <summary>
    /// XML扩展类
    /// </summary>
    public static class XmlExtensionMethod
    {
        /// <summary>
        /// XML节点扩展方法-GetAttributeValue
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetAttributeValue(this XmlNode node, string name)
        {
            // Returns null both for a null node and for a missing attribute, so callers cannot
            // tell the two cases apart.
            if (node != null)
            {
                var attr = node.Attributes[name];
                if (attr != null)
                {
                    return attr.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// XML节点扩展方法-GetElementInnerText
        /// </summary>
        /// <param name="document"></param>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static string GetElementInnerText(this XmlDocument document, string tagName)
        {
            if (document != null)
            {
                // Searches the whole document by qualified name, so "VerifyResult" matches only
                // unprefixed elements of that name, and only the first match is read.
                var eleList = document.GetElementsByTagName(tagName);

                if (eleList.Count > 0)
                {
                    var text = eleList[0].InnerText;
                    // Whitespace-only text is treated like a missing element: both return
                    // string.Empty, never null.
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        return text.Trim();
                    }
                }
            }

            return string.Empty;
        }

    }
}
