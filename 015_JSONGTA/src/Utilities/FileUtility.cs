/*
 * Gathers file helpers: type detection from the first two bytes, SHA1 and MD5 digests, and a
 * simple concatenating archive built from FileHeader records. It also creates and extracts zip
 * files through SharpZipLib and converts between files, byte arrays and streams. Pack and Unpack
 * share one layout, each file's FileHeader followed directly by its bytes, so the two must change
 * together. The three unzip methods share their setup and copy loop but differ in which entries
 * they keep, where they write them and how they handle a failing entry.
 */
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System;
using System.Collections.Generic;
using System.IO;

using System.Security.Cryptography;

namespace JSON.GTA.Utilities {
    public static class FileUtility {
        /// <summary>
        /// Any failure from the delete is ignored.
        /// </summary>
        public static void DeleteIgnoreException(string fileName) {
            try {
                File.Delete(fileName);
            }
            catch {
            }
        }

        public static FileType GetFileType(string filePath) {
            if (File.Exists(filePath)) {
                return GetFileType(File.ReadAllBytes(filePath));
            }

            else {
                throw new FileNotFoundException();
            }
        }

        /// <summary>
        /// Builds an id from the decimal text of the first two bytes, read from the stream's
        /// current position. For example, bytes 1 and 23 give "1" + "23", which is 123. That id is
        /// returned only if FileType defines 123; otherwise the result is None. A stream with fewer
        /// than two bytes stops at the failed read and keeps one number or none, and an empty
        /// string fails TryParse and also yields None.
        /// </summary>
        public static FileType GetFileType(Stream fileStream, bool isDispose) {
            BinaryReader reader = new BinaryReader(fileStream);

            string sb = "";
            try {
                byte b = reader.ReadByte();
                sb = b.ToString();
                b = reader.ReadByte();
                sb += b.ToString();
            }
            catch {
            }
            // Disposing the BinaryReader also closes the underlying stream, so pass false when the
            // caller still needs it.
            if (isDispose) {
                using (reader) { }
            }
            int id = 0;
            if (int.TryParse(sb, out id)) {
                if (Enum.IsDefined(typeof(FileType), id))
                    return (FileType)id;
                else
                    return FileType.None;
            }

            return FileType.None;
        }


        /// <summary>
        /// Only the first two bytes of the array are examined.
        /// </summary>
        public static FileType GetFileType(byte[] fileContent) {
            using (MemoryStream stream = new MemoryStream(fileContent)) {
                return GetFileType(stream, true);
            }
        }


        #region SHA1加密
        ///   <summary>   
        ///   获取文件SHA1
        ///   </summary>   
        ///   <param name="pathName">文件路径</param>   
        ///   <returns>哈希字符串</returns>   
        public static string GetSHA1Hash(string pathName) {
            // Reads the whole file into memory and returns the digest as uppercase hex with
            // BitConverter's dashes removed, which is 40 characters for SHA1.
            byte[] result = null;
            SHA1CryptoServiceProvider SHA1 = new SHA1CryptoServiceProvider();
            result = GetFileByte(pathName);
            return BitConverter.ToString(SHA1.ComputeHash(result)).Replace("-", "");
        }

        ///   <summary>   
        ///   获取文件MD5
        ///   </summary>   
        ///   <param name="pathName">文件路径</param>   
        ///   <returns>哈希字符串</returns>   
        public static string GetMD5Hash(string pathName) {
            // Same steps as GetSHA1Hash but with MD5, giving 32 uppercase hex characters.
            byte[] result = null;
            MD5CryptoServiceProvider SHA1 = new MD5CryptoServiceProvider();
            result = GetFileByte(pathName);
            return BitConverter.ToString(SHA1.ComputeHash(result)).Replace("-", "");
        }

        private static FileStream GetFileStream(string pathName) {
            FileStream file = new FileStream(pathName, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite);
            return file;
        }

        private static byte[] GetFileByte(string pathName) {
            return File.ReadAllBytes(pathName);
        }

        /// <summary>
        /// Integer division truncates, so a 1500-byte file reports 1 and anything under 1024 bytes
        /// reports 0.
        /// </summary>
        public static int GetFileKB(string pathName) {
            byte[] FileByte = GetFileByte(pathName);
            return FileByte.Length / 1024;
        }

        /// <summary>
        /// Writes each input as a FileHeader followed by its raw bytes, in argument order, into a
        /// file that is created or overwritten. Only the file-name part of each path is stored, so
        /// inputs with the same name from different folders end up as the same output name on
        /// Unpack.
        /// </summary>
        public static void Pack(string resultFilename, params string[] filenames) {
            // 打开要存储压缩文件的目标文件
            using (FileStream fs = new FileStream(resultFilename, FileMode.Create, FileAccess.Write)) {
                for (int i = 0; i < filenames.Length; i++) {
                    //打开其中的一个文件
                    using (FileStream fs2 = new FileStream(filenames[i], FileMode.Open, FileAccess.Read, FileShare.Read)) {
                        // 写人文件信息头
                        FileHeader info = new FileHeader();
                        // The length is cast to int for the buffer below, so a file over
                        // int.MaxValue bytes makes the array allocation throw.
                        info.length = fs2.Length; //文件的字节长度
                        info.filename = Path.GetFileName(filenames[i]); //文件的名称
                        info.WriteTo(fs);
                        //将文件的内容全部写到目标文件
                        byte[] bytes = new byte[(int)info.length];
                        fs2.Read(bytes, 0, bytes.Length);
                        fs.Write(bytes, 0, bytes.Length);
                    } // using
                } // for
            }// usin
        }

        /// <summary>
        /// Reads records until FileHeader.ReadFrom reports a short read, and recreates each file by
        /// name, overwriting existing ones. It returns the stored names in archive order.
        /// </summary>
        public static string[] Unpack(string filename) {
            List<string> list = new List<string>();
            //将指定的压缩文件中的所有文件写到指定的位置
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read)) {
                FileHeader info = new FileHeader(); //定义文件信息头的对象，用于读前面写人的文件信息头
                while (info.ReadFrom(fs)) //每读一个文件信息头，将其后的文件块内容写到文件中
                {
                    list.Add(info.filename);
                    byte[] bytes = new byte[(int)info.length];
                    fs.Read(bytes, 0, bytes.Length);
                    // Path.GetFileName keeps only the last part of the stored name, and the
                    // relative path resolves against the current working directory.
                    using (FileStream fs2 = new FileStream(Path.GetFileName(info.filename), FileMode.Create, FileAccess.Write)) //创建并将读取的文件块内容写人文件
                    {
                        fs2.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Reads Length bytes starting at the stream's current position, so the stream must support
        /// Length and normally sit at position 0; it is rewound afterwards so it can be read again.
        /// </summary>
        public static byte[] StreamToBytes(Stream stream) {
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            // 设置当前流的位置为流的开始 
            stream.Seek(0, SeekOrigin.Begin);
            return bytes;
        }

        public static Stream BytesToStream(byte[] bytes) {
            Stream stream = new MemoryStream(bytes);
            return stream;
        }

        /// <summary>
        /// Resolves the entry against the extraction root and accepts it only if the full path
        /// still starts with the root, ignoring case. Callers pass dir with a trailing backslash,
        /// so a sibling folder such as C:\out2 does not count as inside C:\out\. An entry ..\x.txt
        /// resolves to C:\x.txt and is rejected. Any path error counts as outside.
        /// </summary>
        private static bool IsInsideDirectory(string dir, string entryName) {
            try {
                string root = Path.GetFullPath(dir);
                string target = Path.GetFullPath(Path.Combine(root, entryName));
                return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch {
                return false;
            }
        }

        public static void BytesToFile(byte[] content, string destFile) {
            // FileMode.Create replaces an existing file of that name.
            FileStream fs = new FileStream(destFile, FileMode.Create);
            BinaryWriter w = new BinaryWriter(fs);
            w.Write(content);
            w.Close();
            fs.Close();
        }

        /// <summary>
        /// 压缩文件夹下的所有文件(包含下级目录.)
        /// </summary>
        /// <param name="filename">生成的压缩包名称，包含路径</param>
        /// <param name="directory">要压缩的目录</param>
        /// <returns></returns>
        public static bool PackFiles(string filename, string directory) {
            try {
                // Separators are normalized to backslashes and a trailing one is added, so the
                // directory string always ends in a separator.
                directory = directory.Replace("/", "\\");
                if (!directory.EndsWith("\\")) {
                    directory += "\\";
                }

                if (!Directory.Exists(directory)) {
                    // A missing source directory is created, which yields an archive with no files
                    // instead of an error.
                    Directory.CreateDirectory(directory);
                }

                if (File.Exists(filename)) {
                    File.Delete(filename);
                }
                FastZip fz = new FastZip();
                fz.CreateEmptyDirectories = true;
                // Recurses into subfolders with an empty file filter and keeps empty folders as
                // entries.
                fz.CreateZip(filename, directory, true, "");
                return true;
            }
            catch (Exception) {
                // Any failure is reported only as false.
                return false;
            }
        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="file">文件名</param>
        /// <param name="dir">解压的目录</param>
        /// <returns></returns>
        public static bool UnpackFiles(string file, string dir) {
            // Returns false only when the archive is missing; other setup or format errors are
            // rethrown as a plain Exception with a fixed message.
            try {
                if (!File.Exists(file))
                    return false;

                dir = dir.Replace("/", "\\");

                if (!dir.EndsWith("\\"))
                    dir += "\\";

                if (!Directory.Exists(dir)) {
                    Directory.CreateDirectory(dir);
                }

                // Entries are read in sequence; after each GetNextEntry, Read returns that entry's
                // decompressed bytes until it gives 0.
                ZipInputStream zis = new ZipInputStream(File.OpenRead(file));
                ZipEntry item;

                while ((item = zis.GetNextEntry()) != null) {
                    // An exception on a single entry is swallowed, so extraction continues with
                    // the next entry.
                    try {
                        // Entries that would resolve outside dir are skipped without writing
                        // anything.
                        if (!IsInsideDirectory(dir, item.Name)) {
                            continue;
                        }
                        string directory = Path.GetDirectoryName(item.Name);
                        string filename = Path.GetFileName(item.Name);
                        // Path.GetDirectoryName gives an empty string for a top-level entry, so
                        // only nested entries create folders.
                        if (directory != string.Empty) {
                            Directory.CreateDirectory(dir + directory);
                        }

                        // A folder entry has no file name and needs no file. File entries are
                        // copied in 2048-byte blocks, and existing files are overwritten.
                        if (filename != string.Empty) {
                            FileStream fs = File.Create(dir + item.Name);
                            int count = 2048;
                            byte[] data = new byte[2048];
                            while (true) {
                                count = zis.Read(data, 0, data.Length);
                                if (count <= 0) {
                                    break;
                                }
                                fs.Write(data, 0, count);
                            }
                            fs.Close();
                        }
                    }
                    catch {
                    }
                }
                zis.Close();
                return true;
            }
            catch (Exception) {
                throw new Exception("暂不支持压缩包格式，请使用zip压缩包");
            }
        }
        /// <summary>
        /// 按压缩包中特定文件自动解压压缩文件。
        /// </summary>
        /// <param name="file">文件名</param>
        /// <param name="dir">解压的目录</param>
        /// <returns></returns>
        public static bool UnpackSpecifiedFiles(string file, string dir, string specifiedfileName) {
            try {
                if (!File.Exists(file))
                    return false;

                dir = dir.Replace("/", "\\");

                if (!dir.EndsWith("\\"))
                    dir += "\\";

                if (!Directory.Exists(dir)) {
                    Directory.CreateDirectory(dir);
                }

                ZipInputStream zis = new ZipInputStream(File.OpenRead(file));
                ZipEntry item;

                while ((item = zis.GetNextEntry()) != null) {
                    string directory = Path.GetDirectoryName(item.Name);
                    string filename = Path.GetFileName(item.Name);
                    // The name match is exact and case-sensitive, so every entry with that name in
                    // any folder is extracted to its own relative path. Unlike UnpackFiles, an
                    // error on any entry stops the whole run and becomes the fixed-message
                    // exception.
                    if (filename == specifiedfileName) {
                        if (!IsInsideDirectory(dir, item.Name)) {
                            continue;
                        }
                        if (directory != string.Empty) {
                            Directory.CreateDirectory(dir + directory);
                        }

                        if (filename != string.Empty) {
                            FileStream fs = File.Create(dir + item.Name);
                            int count = 2048;
                            byte[] data = new byte[2048];
                            while (true) {
                                count = zis.Read(data, 0, data.Length);
                                if (count <= 0) {
                                    break;
                                }
                                fs.Write(data, 0, count);
                            }
                            fs.Close();
                        }
                    }
                }
                zis.Close();
                return true;
            }
            catch (Exception) {
                throw new Exception("暂不支持压缩包格式，请使用zip压缩包");
            }
        }
        /// <summary>
        /// 按压缩包中特定扩展名的文件自动解压压缩文件。
        /// </summary>
        /// <param name="file">文件名</param>
        /// <param name="dir">解压的目录</param>
        /// <returns></returns>
        public static bool UnpackSpecifiedFilesExt(string file, string dir, string extName) {
            try {
                if (!File.Exists(file))
                    return false;

                dir = dir.Replace("/", "\\");

                if (!dir.EndsWith("\\"))
                    dir += "\\";

                if (!Directory.Exists(dir)) {
                    Directory.CreateDirectory(dir);
                }

                ZipInputStream zis = new ZipInputStream(File.OpenRead(file));
                ZipEntry item;

                while ((item = zis.GetNextEntry()) != null) {
                    string directory = Path.GetDirectoryName(item.Name);
                    // Path.GetExtension includes the leading dot and Contains is a substring test,
                    // so extName "xml" matches .xml and also .xmls.
                    string filename = Path.GetExtension(item.Name);
                    if (filename.Contains(extName)) {
                        if (!IsInsideDirectory(dir, item.Name)) {
                            continue;
                        }
                        if (directory != string.Empty) {
                            Directory.CreateDirectory(dir + directory);
                        }

                        if (filename != string.Empty) {
                            // Every match is written to the same temp.<extName> file at the top of
                            // dir, so with several matches the last one wins; the entry's
                            // subfolder is still created above.
                            FileStream fs = File.Create(dir + "temp." + extName);
                            int count = 2048;
                            byte[] data = new byte[2048];
                            while (true) {
                                count = zis.Read(data, 0, data.Length);
                                if (count <= 0) {
                                    break;
                                }
                                fs.Write(data, 0, count);
                            }
                            fs.Close();
                        }
                    }
                }
                zis.Close();
                return true;
            }
            catch (Exception) {
                throw new Exception("暂不支持压缩包格式，请使用zip压缩包");
            }
        }
        /// <summary>
        /// 获取文件流
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns></returns>
        public static Stream GetStream(string fileName) {
            // Loads the whole file into a MemoryStream, so the file is not held open; a missing
            // file gives null.
            if (File.Exists(fileName)) {
                return FileUtility.BytesToStream(File.ReadAllBytes(fileName));
            }
            return null;
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="fileName"></param>
        public static void Open(string fileName) {
            if (File.Exists(fileName)) {
                try {
                    // Starting a process with a file name lets the system open it with its
                    // associated program; any failure becomes an Exception that names the file.
                    System.Diagnostics.Process.Start(fileName);
                }
                catch {
                    throw new Exception(string.Format("无法打开文件：{0}，请检查是否安装相关的工具", fileName));
                }
            }
            else {
                throw new FileNotFoundException(string.Format("无法找到该文件：{0}", fileName));
            }
        }

        #endregion
    }
}
