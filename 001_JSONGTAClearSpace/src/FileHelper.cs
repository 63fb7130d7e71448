/*
 * Walks a directory tree to collect file records, and deletes listed files while removing folders
 * left empty. ReadFile checks the root, then GetDirectory recurses and keeps files whose extension
 * matches one of the optional suffixes. Each kept file is read in full and hashed into a
 * FileConfig, and eventLoadFile is raised with LoadFileSender as its sender. ClearFiles raises
 * eventDeleteFile with DeleteFileSender before each deletion, then removes empty ancestor folders.
 * Callers set the matching sender property before each call, because the sender is the events'
 * only link back to the caller's context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace JSON.GTA.ClearSpace
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// A single hash provider is reused for every file this instance reads.
        /// </summary>
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

        public object LoadFileSender { get; set; }
        public event EventHandler<FileConfig> eventLoadFile;
        /// <summary>
        /// 查找符合条件下的文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="suffix"></param>
        /// <returns></returns>
        public List<FileConfig> ReadFile(string filePath, params string[] suffix)
        {
            // A blank path throws, while a path that doesn't exist is treated as holding no files
            // and gives an empty list.
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentNullException("filePath");
            if (!Directory.Exists(filePath))
                return new List<FileConfig>();
            DirectoryInfo directoryInfo = new DirectoryInfo(filePath);
            return GetDirectory(directoryInfo, suffix);
        }

        /// <summary>
        /// 读取当前路径下的目录
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="suffix"></param>
        /// <returns></returns>
        List<FileConfig> GetDirectory(DirectoryInfo dir, params string[] suffix)
        {
            List<FileConfig> files = new List<FileConfig>();
            if (dir == null)
                return files;
            var fileInfos = dir.GetFiles();
            foreach (FileInfo info in fileInfos)
            {
                //如果有提供，判断当前文件的扩展名是否存在
                if (suffix != null && suffix.Length > 0)
                {
                    // FileInfo.Extension includes the leading dot and the comparison ignores case,
                    // so ".LOG" matches "a.log" but "log" doesn't. An empty suffix matches only
                    // files with no extension.
                    if (suffix.Contains(x => x.ToLower() == info.Extension.ToLower()))
                        files.Add(GetFile(info));
                }
                else
                    files.Add(GetFile(info));
            }

            //子级目录
            foreach (var directory in dir.GetDirectories())
            {
                // Subfolders are walked after this folder's own files, so each folder's files come
                // before those of its children.
                files.AddRange(GetDirectory(directory, suffix));
            }
            return files;
        }

        FileConfig GetFile(FileInfo file)
        {
            // The file is opened before the event fires, so an unreadable file throws out of
            // ReadFile and ends the whole walk.
            using (FileStream stream = file.OpenRead())
            {
                string md5 = GetFileMD5(stream);
                var f = new FileConfig { MD5 = md5, Path = file.FullName, Size = file.Length, UpdateTime = file.LastWriteTime };
                // The handler runs synchronously on the scanning thread, before the record is
                // returned.
                if (eventLoadFile != null)
                    eventLoadFile(LoadFileSender, f);
                return f;
            }
        }

        string GetFileMD5(Stream stream)
        {
            byte[] data = new byte[stream.Length];
            stream.Read(data, 0, data.Length);

            data = md5.ComputeHash(data);

            // BitConverter produces "AB-01-..." text, so dropping the dashes leaves 32 uppercase
            // hex characters for MD5's 16 bytes.
            return BitConverter.ToString(data).Replace("-", "");
        }


        public object DeleteFileSender { get; set; }
        public event EventHandler<FileConfig> eventDeleteFile;
        /// <summary>
        /// 根据文件列表清除无用文件
        /// </summary>
        /// <param name="files"></param>
        public void ClearFiles(string[] files)
        {
            foreach (string filePath in files)
            {
                // Paths that no longer exist are skipped without notice.
                if (File.Exists(filePath))
                {
                    FileInfo file = new FileInfo(filePath);
                    // Handlers are notified, with the size read from disk, before Delete runs.
                    if (eventDeleteFile != null)
                        eventDeleteFile(DeleteFileSender, new FileConfig { Path = filePath, Size = file.Length });
                    file.Delete();
                    var dir = file.Directory;
                    deleteDirectory(dir);

                }
            }
        }

        void deleteDirectory(DirectoryInfo dir)
        {
            if (dir == null)
                return;
            // A folder is removed only when it holds no files and no subfolders, and then its
            // parent is tried. Deleting the last file in a\b\c removes c, then b if b is now
            // empty, and so on upward.
            if (dir.GetFiles().Length == 0 && dir.GetDirectories().Length == 0)
            {
                dir.Delete();
                deleteDirectory(dir.Parent);
            }
        }
    }

    /// <summary>
    /// Delete events fill only Path and Size, which leaves MD5 null and UpdateTime at its default.
    /// </summary>
    public class FileConfig : EventArgs
    {
        public string Path { get; set; }

        public string MD5 { get; set; }

        public long Size { get; set; }

        public DateTime UpdateTime { get; set; }
    }
}
