/*
 * Performs a bare HTTP exchange over a raw TCP socket. Request sends a caller-built request
 * string, then reads the header one byte at a time up to the blank line. It then reads the body,
 * cookies and status code and stores each in a field exposed through the properties. The body is
 * read by Content-Length when one is given; otherwise up to DefaultLength bytes are gathered, and
 * for chunked transfers Dechunk strips the framing in place. Each call opens and closes its own
 * socket, and any exception is swallowed, leaving fields from earlier calls in place.
 */
using System;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Text;

namespace JSON.GTA.Utilities {
    class Http:IDisposable {
        private Socket socket;
        private string header = "";
        private int contentLength;
        /// <summary>
        /// 51200 bytes; caps the body read when no Content-Length is given.
        /// </summary>
        private int defaultLength = 1024 * 50;
        private byte[] content;
        private string cookie = "";
        private int state;
        public string Header {
            get {
                return header;
            }
        }

        public int ContentLength { 
            get {
                return contentLength;
            }
        }
        /// <summary>
        /// 假如Content-Length为0，该值指定数据流缓冲大小，以及如何确定数据包丢失。
        /// </summary>
        public int DefaultLength { 
            get {
                return defaultLength;
            }
            set {
                defaultLength = value;
            }
        }
        public byte[] Content {
            get {
                return content;
            }
        }
        public string Cookie {
            get {
                return cookie;
            }
        }
        public int State {
            get {
                return state;
            }
        }
        /// <summary>
        /// requestString is sent as ASCII exactly as given, so it must hold the request line,
        /// headers and closing blank line. Only IPv4 is used, and sends and receives time out after
        /// 10 seconds. If no header bytes arrive, the other properties keep their earlier values.
        /// </summary>
        public void Request(string host, int port, string requestString, bool getContent=true) {
            try {
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.SendTimeout = 10000;
                socket.ReceiveTimeout = 10000;
                socket.Connect(host, port);
                socket.Send(Encoding.ASCII.GetBytes(requestString));
                header = GetHeader();
                if (header != "") {
                    // ContentLength has to be parsed before GetContent, which uses it to choose
                    // how the body is read.
                    contentLength = GetContentLength();
                    if (getContent) {
                        content = GetContent();
                    }

                    cookie = GetCookie();
                    state = GetState();
                }
                socket.Shutdown(SocketShutdown.Both);
                socket.Close();
            }
            catch {
            }
        }
        private string GetHeader() {
            string header = "";
            byte[] buffer = new byte[1];
            // Reading one byte at a time leaves the socket positioned exactly at the first body
            // byte; the LF test spares an EndsWith call on most bytes. If the peer closes early,
            // whatever has arrived is returned.
            while (socket.Receive(buffer, 0, 1, SocketFlags.None) > 0) {
                header += Encoding.ASCII.GetString(buffer);
                if (buffer[0] == 0x0a && header.EndsWith("\r\n\r\n")) {
                    break;
                }
            }
            return header;
        }

        private int GetContentLength() {
            if (header == "") {
                return 0;
            }
            Regex r = new Regex("Content-Length:\\s*(\\d+)", RegexOptions.IgnoreCase);
            Match m = r.Match(header);
            if (m.Success) {
                // A value beyond int range makes int.Parse throw, and Request swallows the
                // exception.
                return int.Parse(m.Result("$1"));
            }

            return 0;
        }
        private byte[] GetContent() {
            byte[] content = null;
            if (contentLength > 0) {
                content = new byte[contentLength];
                int pos = 0;
                // Loops because one Receive may return only part of the body. If the connection
                // closes early, the remaining bytes stay zero and the array keeps its full length.
                while (pos < contentLength) {
                    int received = socket.Receive(content, pos, contentLength - pos, SocketFlags.None);
                    if (received <= 0) {
                        break;
                    }
                    pos += received;
                }
            } else {
                //0表示要么是Transfer-Encoding: chunked, 要么没指定Content-Length
                bool isChunked = IsChunked();
                byte[] buffer = new byte[defaultLength];
                int totalLength = 0;
                int result = 1;
                //假定数据包最大100个
                //如果是"Transfer-Encoding: chunked"，假如接收到0长度数据块，
                //表示整个数据传输已经结束，该方法应该结束了。
                try {
                    // Stops after 100 receives, when the peer closes, when the buffer is full (a
                    // zero-size Receive returns 0), or when the last 7 bytes show the terminating
                    // zero-length chunk. The exact match covers a body that is only the 5-byte
                    // terminator; a timeout ends the loop through the catch.
                    for (int j = 0; j < 100 && result > 0; j++) {
                        result = socket.Receive(buffer, totalLength, defaultLength - totalLength, SocketFlags.None);
                        totalLength += result;
                        if (isChunked) {
                            string str = Encoding.ASCII.GetString(buffer, Math.Max(0, totalLength - 7), Math.Min(totalLength, 7));
                            if (str.EndsWith("\r\n0\r\n\r\n") || str == "0\r\n\r\n") {
                                break;
                            }
                        }
                    }
                } catch { 
                }
                if (isChunked) {
                    totalLength = Dechunk(buffer, totalLength);
                }
                content = new byte[totalLength];
                System.Buffer.BlockCopy(buffer, 0, content, 0, totalLength);
                // ContentLength is overwritten with the number of bytes actually kept.
                contentLength = totalLength;
            }
            return content;
        }

        /// <summary>
        /// Moves chunk data to the front of the buffer and returns its length; write never passes
        /// read, so data only moves backward. Example: "5\r\nhello\r\n0\r\n\r\n" copies hello to
        /// offset 0, then stops at size 0 and returns 5. Extensions after ';' are ignored, a size
        /// larger than the remaining data is clamped, and an unparsable size line ends decoding.
        /// </summary>
        private static int Dechunk(byte[] buffer, int length) {
            int read = 0, write = 0;
            while (read < length) {
                int lineEnd = read;
                while (lineEnd + 1 < length && !(buffer[lineEnd] == 0x0d && buffer[lineEnd + 1] == 0x0a)) {
                    lineEnd++;
                }
                if (lineEnd + 1 >= length) {
                    break;
                }
                string sizeLine = Encoding.ASCII.GetString(buffer, read, lineEnd - read);
                int semi = sizeLine.IndexOf(';');
                if (semi >= 0) {
                    sizeLine = sizeLine.Substring(0, semi);
                }
                int size;
                if (!int.TryParse(sizeLine.Trim(), System.Globalization.NumberStyles.HexNumber, null, out size) || size <= 0) {
                    break;
                }
                read = lineEnd + 2;
                size = Math.Min(size, length - read);
                System.Buffer.BlockCopy(buffer, read, buffer, write, size);
                write += size;
                read += size + 2;
            }
            return write;
        }

        /// <summary>
        /// 判断是否是"Transfer-Encoding: chunked"类型的Http报头
        /// </summary>
        /// <returns></returns>
        private bool IsChunked() {
            bool result = false;
            Regex r = new Regex("Transfer-Encoding:\\s*chunked", RegexOptions.IgnoreCase);
            if (r.Match(header).Success) {
                result = true;
            }
            return result;
        }

        private string GetCookie() {
            // Keeps only the name=value part before the first ';' of each Set-Cookie line and
            // joins the parts with "; ". For example, a=1; Path=/ and b=2; HttpOnly give a=1; b=2.
            // Any part containing the word deleted is left out.
            Regex r = new Regex("Set-Cookie:\\s*([^\\n]+)", RegexOptions.IgnoreCase);
            MatchCollection ms = r.Matches(header);
            string cookie = "";
            foreach (Match m in ms) {
                if (m.Success) {
                    string[] cs = m.Result("$1").Split(';');
                    if (!cs[0].Contains("deleted")) {
                        cookie += (cs[0] + "; ");
                    }
                }
            }
            if (cookie.EndsWith("; ")) {
                cookie = cookie.Substring(0, cookie.Length - 2);
            }
            return cookie;
        }

        private int GetState() {
            if (string.IsNullOrEmpty(header)) {
                return 404;
            }
            // Takes the status from the status line; for example, HTTP/1.1 200 OK gives 200, and
            // no match gives 0.
            Regex r = new Regex("HTTP/1.\\d (\\d+) .*", RegexOptions.IgnoreCase);
            Match m = r.Match(header);
            if (m.Success) {
                return int.Parse(m.Result("$1"));
            }
            return 0;
        }
        public void Dispose() {
            // using on the field disposes the socket and tolerates null when Request was never
            // called.
            using (socket) { }
        }
    }


}
