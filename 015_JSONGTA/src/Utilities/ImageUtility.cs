/*
 * Loads image bytes from web addresses or local paths, keeps downloads in a disk cache, and
 * re-encodes image bytes as GIF, PNG or JPEG. BatchDownload names each cached file with
 * GetFileName and fetches only missing files through DownloadImage. It records the outcome for
 * each address instead of throwing. GetFormate maps a FileType to the encoder format that
 * ConvertImageFormatTo uses when saving.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using JSON.GTA.Entity;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 图片下载与格式转换
    /// </summary>
    public static class ImageUtility
    {
        /// <summary>
        /// 下载图片到下载文件夹（文件名为地址的 MD5），已下载的不再下载。每个地址一个结果，失败的状态为 Error。
        /// </summary>
        public static DownloadInfo[] BatchDownload(IEnumerable<string> uris)
        {
            // The array is built first so that every address gets a result object, including those
            // whose download later fails. The results keep the input order.
            var infos = uris.Select(u => new DownloadInfo(u)).ToArray();
            foreach (var info in infos)
            {
                try
                {
                    // The cache key is the address text itself, so two spellings of the same
                    // address are stored as two separate files.
                    string file = Path.Combine(AppUtility.DownloadPath, GetFileName(info.UriString));
                    // An existing file is reused as it is, and nothing is fetched again for that
                    // address.
                    if (!File.Exists(file))
                    {
                        File.WriteAllBytes(file, DownloadImage(info.UriString));
                    }
                    info.DownloadFile = file;
                    info.Status = DownloadStatus.Success;
                }
                catch (Exception)
                {
                    // Any failure, whether from the network, the disk or the path, marks only this
                    // entry with Error and leaves DownloadFile unset. The loop then goes on to the
                    // next address.
                    info.Status = DownloadStatus.Error;
                }
            }
            return infos;
        }

        private static string GetFileName(string uri)
        {
            using (var md5 = MD5.Create())
            {
                // The 16-byte hash is written as hex with the dashes stripped, which gives 32
                // uppercase characters and no file extension.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(uri))).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// 读取图片内容：本地文件直接读取，网址下载
        /// </summary>
        public static byte[] DownloadImage(string uri)
        {
            Uri imageUri;
            // Only absolute, non-file URIs go over the network. Relative paths, file URIs and
            // strings that do not parse are passed to File.ReadAllBytes as they stand.
            if (Uri.TryCreate(uri, UriKind.Absolute, out imageUri) && !imageUri.IsFile)
            {
                using (var client = new WebClient())
                {
                    return client.DownloadData(imageUri);
                }
            }
            return File.ReadAllBytes(uri);
        }

        /// <summary>
        /// 文件类型对应的图片格式，不是图片的按 JPEG
        /// </summary>
        public static ImageFormat GetFormate(FileType fileType)
        {
            switch (fileType)
            {
                case FileType.GIF:
                    return ImageFormat.Gif;
                case FileType.PNG:
                    return ImageFormat.Png;
                default:
                    return ImageFormat.Jpeg;
            }
        }

        /// <summary>
        /// 把图片内容转换为指定格式。highQuality 为 true 时 JPEG 以质量 100 保存，否则以默认质量保存。
        /// </summary>
        public static byte[] ConvertImageFormatTo(byte[] datas, FileType fileType, bool highQuality)
        {
            // The source stream must stay open for as long as the Image is alive, and the nesting
            // of the using blocks ensures this.
            using (var source = new MemoryStream(datas))
            using (var image = Image.FromStream(source))
            using (var target = new MemoryStream())
            {
                var format = GetFormate(fileType);
                // Formats are compared by Guid because two ImageFormat instances for the same
                // format need not be the same object.
                if (highQuality && format.Guid == ImageFormat.Jpeg.Guid)
                {
                    // First throws if no JPEG encoder is installed. A quality setting can only be
                    // passed through the codec overload of Save.
                    var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                    using (var parameters = new EncoderParameters(1))
                    {
                        // The long literal matters because the Quality encoder parameter expects
                        // an Int64 value.
                        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                        image.Save(target, codec, parameters);
                    }
                }
                else
                {
                    image.Save(target, format);
                }
                return target.ToArray();
            }
        }
    }
}
