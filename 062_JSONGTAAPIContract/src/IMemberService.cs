using System.ServiceModel;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 会员服务：速卖通授权与功能使用记录
    /// </summary>
    [ServiceContract]
    public interface IMemberService
    {
        /// <summary>
        /// 以授权码换取速卖通账户与令牌
        /// </summary>
        [OperationContract]
        ThirdPartyAccount AuthorizeForSmt(string code);

        /// <summary>
        /// 以刷新令牌换取新的访问令牌
        /// </summary>
        [OperationContract]
        string GetAccessTokenForSmt(string refreshToken);

        /// <summary>
        /// 上传功能使用记录
        /// </summary>
        [OperationContract]
        bool UploadFunctionRecords(FunctionRecord[] records);
    }
}
