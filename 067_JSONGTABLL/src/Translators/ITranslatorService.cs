/*
 * WCF service contract with one operation that translates text from one language to another.
 */
using System.ServiceModel;

namespace JSON.Translators
{
    /// <summary>
    /// 软件服务器的翻译服务
    /// </summary>
    [ServiceContract]
    public interface ITranslatorService
    {
        [OperationContract]
        string Translate(string text, TransloatorLanguages from, TransloatorLanguages to);
    }
}
