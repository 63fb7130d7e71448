namespace JSON.GTA.Entity
{
    /// <summary>
    /// 表示关联的下载信息
    /// </summary>
    public class DownloadInfo
    {
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        /// <param name="uriString">链接地址</param>
        public DownloadInfo(string uriString)
        {
            this.UriString = uriString;
            // Every download starts as Waiting, with no local file.
            this.Status = DownloadStatus.Waiting;
        }

        /// <summary>
        /// 获取要下载文件的链接地址
        /// </summary>
        public string UriString { get; private set; }
        /// <summary>
        /// 获取下载到本地的文件
        /// </summary>
        public string DownloadFile { get; set; }
        /// <summary>
        /// 获取下载的状态
        /// </summary>
        public DownloadStatus Status { get; set; }
    }
}
