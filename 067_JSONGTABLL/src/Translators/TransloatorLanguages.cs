/*
 * Languages a translation can use; Chinese and Simple_Chinese share the value 0.
 */
namespace JSON.Translators
{
    /// <summary>
    /// 翻译的语言。同一语言的两种写法是同一个值。
    /// </summary>
    public enum TransloatorLanguages
    {
        Simple_Chinese = 0,
        Chinese = Simple_Chinese,
        Russian = 1
    }
}
