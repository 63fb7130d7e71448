/*
 * Sends text to the server's translator service over basic HTTP and returns the translated text.
 */
using System.ServiceModel;
using JSON.GTA.Utilities;
using JSON.Translators;

namespace JSON.GTA.BLL
{
    /// <summary>
    /// 翻译：由软件服务器的翻译服务（WebUtility.GetApiUri() 下的 TranslatorService.svc）翻译文本。
    /// </summary>
    public class TranslatorBLL
    {
        /// <summary>
        /// 把文本从 from 语言翻译成 to 语言
        /// </summary>
        public string Translate(string text, TransloatorLanguages from, TransloatorLanguages to)
        {
            // A new channel factory is built on each call; the endpoint is the API root followed
            // by TranslatorService.svc.
            var factory = new ChannelFactory<ITranslatorService>(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(WebUtility.GetApiUri() + "TranslatorService.svc"));
            return factory.CreateChannel().Translate(text, from, to);
        }
    }
}
