/*
 * Maps each RegexKinds value to a pattern string, filled once in the static constructor, and tests
 * input against those patterns. IsMatch looks up the pattern and runs Regex.IsMatch. Verify is a
 * string extension that checks the length bounds and then each requested kind through IsMatch,
 * returning the first failure as a Chinese message prefixed with the display name. Replace is a
 * standalone wrapper over Regex.Replace that skips blank patterns.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace JSON.GTA.Utilities
{
    public static class RegexHelper
    {
        /// <summary>
        /// Patterns are kept as strings, so each IsMatch call hands the text to Regex.IsMatch
        /// rather than holding Regex objects.
        /// </summary>
        private static readonly Dictionary<RegexKinds, string> _regexKinds;

        static RegexHelper()
        {
            _regexKinds = new Dictionary<RegexKinds, string>();

            //是邮箱格式
            _regexKinds[RegexKinds.IsEmail] = "^[\\w-]+(\\.[\\w-]+)*@[\\w-]+(\\.[\\w-]+)+$";
            //包含邮箱
            _regexKinds[RegexKinds.HasEmail] = @"^.+[\w-]+(\.[\w-]+)*@[\w-]+(\.[\w-]+)+.";

            //是链接格式
            _regexKinds[RegexKinds.IsURL] = @"^http\://([\w-]+\.)+[\w-]+(\/[\w\- \.\/\?\%\&\=\#]*)?$";

            //包含链接
            _regexKinds[RegexKinds.HasURL] = @"(http\://){0,1}([\w-]+\.)+[\w-]+(\/[\w\- \.\/\?\%\&\=\#]*)?";

            //包含HMTL
            _regexKinds[RegexKinds.HasHTML] = @"<(\/\s*)?((\w+:)?\w+)(\w+(\s*=\s*(([""'])(\\[""'tbnr]|[^\7])*?\7|\w+)|.{0})|\s)*?(\/\s*)?>";

            //包含Xml标记
            _regexKinds[RegexKinds.HasAttrMarkup] = @"<.*>";

            //英文 标点
            _regexKinds[RegexKinds.IsEnglish] = "^[A-Za-z\\d\\.\\~\\!\\%\\#\\^\\&\\*\\ \\'\\\"\\:\\;\\?\\,\\+\\-\\=\\_]+$";


            //英文
            _regexKinds[RegexKinds.IsKeyword] = "^[\\x00-\\x7F]*$";

            // Matches only non-empty text with no comma or semicolon, so "a b" passes and "a,b"
            // fails.
            _regexKinds[RegexKinds.HasDou] = @"^[^\,\;]+$";

            //中文
            _regexKinds[RegexKinds.IsChinese] = "^[\\u0391-\\uFFE5]+$";
            // This is the same pattern as IsKeyword: every character must be in the 0x00–0x7F
            // range, and the empty string passes because of the * quantifier.
            _regexKinds[RegexKinds.IsNotChinese] = "^[\\x00-\\x7F]*$";

            //26个英文字母
            _regexKinds[RegexKinds.IsEnLetter] = "^[A-Za-z]+$";


            //是数值
            _regexKinds[RegexKinds.IsNumber] = "^\\d+$";
            // An optional sign followed by digits: "-42" and "+7" match, but "4.2" does not.
            _regexKinds[RegexKinds.IsInt] = "^[\\-\\+]?\\d+$";
            // Digits with an optional fraction: "12.5" and "125" match, while ".5", "12." and "-1"
            // do not.
            _regexKinds[RegexKinds.IsFloat] = @"^\d+(\.?\d+)?$";
            

            // Allows any character up to 0xFF, and the empty string passes because of the *
            // quantifier.
            _regexKinds[RegexKinds.IsContent] = "^[\\x00-\\xFF]*$";

           
            // Allows ASCII plus the listed unit and math symbols, and unlike IsKeyword it needs at
            // least one character.
            _regexKinds[RegexKinds.IsAttrVal] = "^[\\x00-\\x7F㎡≤≥‰±℃℉°μΩé\\u00b3]+$";

            // Matches a kse:widget element that is either self-closed or has a closing tag. The
            // lazy .*? stops at the first closing tag, and without RegexOptions.Singleline the
            // body cannot span lines.
            _regexKinds[RegexKinds.IsModule] = @"<kse:widget[^\/>]*(\/>|>.*?<\/kse:widget>)";
      
        }

        public static bool IsMatch(RegexKinds regexKind, string input)
        {
            string regex;
            // A kind with no entry yields false rather than an exception, so Verify treats it as a
            // failed check.
            if (_regexKinds.TryGetValue(regexKind, out regex))
            {
                return Regex.IsMatch(input, regex);
            }

            return false;
        }

        public static string Replace(string content, string regex, string NewStr)
        {
            // A null, empty or whitespace pattern returns content unchanged instead of passing it
            // to Regex.Replace.
            if (!string.IsNullOrWhiteSpace(regex))
            {
                return Regex.Replace(content, regex, NewStr);
            }
            return content;
        }

        public static bool Verify(this string input, out string outMessage, string displayName, int minLength, int maxLength, params RegexKinds[] regexKinds)
        {
            // Null or empty input fails only when minLength is positive. Otherwise it is accepted
            // without running any regex, so optional fields pass when left blank.
            if (string.IsNullOrEmpty(input))
            {
                if (minLength > 0)
                {
                    outMessage = displayName + "不能为空";
                    return false;
                }
            }
            else
            {
                if (input.Length < minLength)
                {
                    // The shortfall is derived from the bounds: input "abc" with minLength 5
                    // reports 2 characters missing.
                    outMessage = displayName + "请输入不少于 " + minLength + " 个字符，还差 " + (minLength - input.Length) + " 个字符";
                    return false;
                }

                if (input.Length > maxLength)
                {
                    outMessage = displayName + "请输入不超过 " + maxLength + " 个字符，已超过 " + (input.Length - maxLength) + " 个字符";
                    return false;
                }

                if (_regexKinds != null)
                {
                    // Kinds are checked in the order given, and the first failing one decides the
                    // message; later kinds are not tested.
                    foreach (var kind in regexKinds)
                    {
                        if (!RegexHelper.IsMatch(kind, input))
                        {
                            switch (kind)
                            {
                                case RegexKinds.IsEmail:
                                    outMessage = displayName+"请输入有效的邮箱。例：name@mail.example";
                                    return false;
                                case RegexKinds.HasEmail:
                                    outMessage = displayName + "请输入包含有效的邮箱的字符。例：name@mail.example";
                                    return false;
                                case RegexKinds.IsURL:
                                    outMessage = displayName + "请输入有效的链接。例：http://www.site.example/";
                                    return false;
                                case RegexKinds.HasURL:

                                    outMessage = displayName + "请输入包含有效的链接的字符。例：http://www.site.example/";
                                    return false;
                                case RegexKinds.HasHTML:

                                    outMessage = displayName + "请输入HTML格式";
                                    return false;
                                case RegexKinds.HasAttrMarkup:
                                    outMessage = displayName + "请输入“<任意字符>”";
                                    return false;
                                case RegexKinds.IsEnglish:
                                    outMessage = displayName + "请输入26字母、数字、空格或 . ~ ! % # ^ & *  ' \" : ; ? , + - = _";
                                    return false;

                                case RegexKinds.IsKeyword:
                                    outMessage = displayName + "请输入英文字符";
                                    return false;

                                case RegexKinds.HasDou:
                                    outMessage = displayName + "请输入非逗号或分号";
                                    return false;
                                case RegexKinds.IsChinese:
                                    outMessage = displayName + "请输入中文字符";
                                    return false;
                                case RegexKinds.IsNotChinese:
                                    outMessage = displayName + "请输入英文字符";
                                    return false;
                                case RegexKinds.IsEnLetter:
                                    outMessage = displayName + "请输入26个字母";
                                    return false;
                                case RegexKinds.IsNumber:
                                    outMessage = displayName + "请输入正整数";
                                    return false;
                                case RegexKinds.IsInt:
                                    outMessage = displayName + "请输入整数";
                                    return false;
                                case RegexKinds.IsFloat:
                                    outMessage = displayName + "请输入数字";
                                    return false;
                                case RegexKinds.IsContent:
                                    outMessage = displayName + "请输入ASCII字符";
                                    return false;
                                case RegexKinds.IsAttrVal:
                                    outMessage = displayName + "请输入英文字符或 ㎡ ≤ ≥ ‰ ± ℃ ℉ ° μ Ω é ³";
                                    return false;

                                // IsModule and any other kind without its own case end here with a
                                // generic invalid-characters message.
                                default:
                                    outMessage = displayName + "包含无效的字符";
                                    return false;
                            }

                        }
                    }
                }
            }
            // Success sets the message to an empty string, so callers get a non-null out value on
            // every path.
            outMessage = string.Empty;
            return true;
        }




    }
}
