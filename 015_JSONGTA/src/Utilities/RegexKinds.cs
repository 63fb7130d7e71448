namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 正则表达式类型
    /// </summary>
    public enum RegexKinds
    {
        /// <summary>
        /// 邮箱
        /// </summary>
        IsEmail,

        /// <summary>
        /// 字符串是否包含邮箱
        /// </summary>
        HasEmail,

        /// <summary>
        /// 网址
        /// </summary>
        IsURL,

        Url = IsURL,

        /// <summary>
        /// 字符串是否包含网址
        /// </summary>
        HasURL,

        /// <summary>
        /// 字符串带有HTML标记
        /// </summary>
        HasHTML,

        /// <summary>
        /// 字符串带有HTML属性标记，如 href="" src=""
        /// </summary>
        HasAttrMarkup,

        /// <summary>
        /// 字符串是否全部为英文与数字的组合
        /// </summary>
        IsEnglish,

        /// <summary>
        /// 字符串是否存在违禁词
        /// </summary>
        IsKeyword,

        /// <summary>
        /// 字符串是否存在双引号
        /// </summary>
        HasDou,

        /// <summary>
        /// 是否为汉字
        /// </summary>
        IsChinese,

        /// <summary>
        /// 只匹配非汉字字符
        /// </summary>
        IsNotChinese,

        /// <summary>
        /// 字符串是否为英文字母的组合
        /// </summary>
        IsEnLetter,

        /// <summary>
        /// 只匹配字母与数字的组合
        /// </summary>
        IsNumber,

        /// <summary>
        /// 只匹配整数
        /// </summary>
        IsInt,

        /// <summary>
        /// 只匹配浮点数
        /// </summary>
        IsFloat,

        /// <summary>
        /// 只匹配用户内容标签 content
        /// </summary>
        IsContent,

        /// <summary>
        /// 只匹配属性 i=""
        /// </summary>
        IsAttrVal,

        /// <summary>
        /// 只匹配模块 module
        /// </summary>
        IsModule
    }
}
