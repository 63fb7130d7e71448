/*
 * Records one prohibited word found in a product, where it was found and its categories.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 违禁词出现的位置
    /// </summary>
    public enum ProhibitedKind
    {
        /// <summary>
        /// Values are implied by order, 0 to 3, so inserting or reordering members changes the
        /// numbers.
        /// </summary>
        标题违禁词,
        关键词违禁词,
        属性违禁词,
        详情违禁词
    }

    /// <summary>
    /// 违禁词的类别（平台的名称）
    /// </summary>
    public enum ProhibitedType
    {
        Other
    }

    /// <summary>
    /// 产品中检出的一个违禁词
    /// </summary>
    public class ProhibitedInfo
    {
        public ProhibitedInfo(ProhibitedKind kind, string word, ProhibitedType[] types)
        {
            this.Kind = kind;
            this.Word = word;
            // The caller's array is kept as given, so later changes to it show through Types.
            this.Types = types;
        }

        public ProhibitedKind Kind { get; private set; }

        public string Word { get; private set; }

        public ProhibitedType[] Types { get; private set; }
    }
}
