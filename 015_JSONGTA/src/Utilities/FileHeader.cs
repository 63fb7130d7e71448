/*
 * Writes and reads the per-file record header used by FileUtility.Pack and Unpack. The header is
 * an 8-byte length in machine byte order, then the name as UTF-16 in a zero-padded 256-byte block,
 * then any otherInfos strings with no length or separator. ReadFrom reads only the length and name
 * blocks, and it returns false on a short read, which ends Unpack's loop.
 */
using System;
using System.IO;
using System.Text;

namespace JSON.GTA.Utilities {
    /// <summary>
    /// 打包文件中每个文件的信息头
    /// </summary>
    internal class FileHeader {
        public long length;
        public string filename;
        public string[] otherInfos;

        public void WriteTo(Stream fs) {
            byte[] lengthBytes = BitConverter.GetBytes(length);
            byte[] nameBytes = new byte[256];
            // A name longer than 128 UTF-16 characters does not fit the 256-byte block and makes
            // CopyTo throw.
            Encoding.Unicode.GetBytes(filename).CopyTo(nameBytes, 0);
            fs.Write(lengthBytes, 0, lengthBytes.Length);
            fs.Write(nameBytes, 0, nameBytes.Length);
            if (otherInfos != null && otherInfos.Length != 0) {
                foreach (string info in otherInfos) {
                    byte[] infoBytes = Encoding.Unicode.GetBytes(info);
                    fs.Write(infoBytes, 0, infoBytes.Length);
                }
            }
        }

        public bool ReadFrom(Stream fs) {
            byte[] lengthBytes = BitConverter.GetBytes(length);
            byte[] nameBytes = new byte[256];
            if (lengthBytes.Length != fs.Read(lengthBytes, 0, lengthBytes.Length)) {
                return false;
            }
            if (nameBytes.Length != fs.Read(nameBytes, 0, nameBytes.Length)) {
                return false;
            }
            length = BitConverter.ToInt64(lengthBytes, 0);
            filename = Encoding.Unicode.GetString(nameBytes).Trim('\0');
            return true;
        }
    }
}
