// Stands in for the Qimen SDK (QimenCloud.*, Top.Api.*), which no package registry serves.
namespace QimenCloud.Api.scene6h9hgk3463.Request
{
    /// <summary>
    /// Names of the relay's byte-upload operations, sent as a request's ApiName.
    /// </summary>
    public static class ApiType
    {
        public const string PhotobankUploadimageByteforsdkRequest = "PhotobankUploadimageByteforsdkRequest";
        public const string ImageUploadtempimageforsdkbyidRequest = "ImageUploadtempimageforsdkbyidRequest";
    }
}
