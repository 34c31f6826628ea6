// Stand-in for the maker's licence and registration server. It listens on 127.0.0.1 (port 8089
// unless another is given) and is reached as an HTTP proxy: run INPlus with
// http_proxy=http://127.0.0.1:8089. It prints each request it gets and always refuses:
// DemoRegistration gets "FAIL~#~Registration refused", onlineValidation "false~#~Activation refused".
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace RegistrationServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 8089);
            listener.Start();
            Console.WriteLine("RegistrationServer: listening on " + listener.LocalEndpoint);
            while (true)
                Console.WriteLine(Answer(listener.AcceptTcpClient()));
        }

        /// <summary>Reads one request, refuses it and returns what was asked: the request line and its body.</summary>
        public static string Answer(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                string strRequestLine = ReadLine(stream);
                int iLength = 0;
                for (string strHeader = ReadLine(stream); strHeader.Length > 0; strHeader = ReadLine(stream))
                    if (strHeader.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        iLength = int.Parse(strHeader.Substring(15).Trim());
                byte[] arrBody = new byte[iLength];
                for (int iRead = 0; iRead < iLength; )
                {
                    int n = stream.Read(arrBody, iRead, iLength - iRead);
                    if (n <= 0) break;
                    iRead += n;
                }
                string strAnswer = strRequestLine.Contains("onlineValidation") ? "false~#~Activation refused" : "FAIL~#~Registration refused";
                byte[] arrAnswer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/plain\r\nContent-Length: "
                    + strAnswer.Length + "\r\nConnection: close\r\n\r\n" + strAnswer);
                stream.Write(arrAnswer, 0, arrAnswer.Length);
                return strRequestLine + "\n" + Encoding.UTF8.GetString(arrBody);
            }
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            for (int c = stream.ReadByte(); c >= 0 && c != '\n'; c = stream.ReadByte())
                if (c != '\r') sb.Append((char)c);
            return sb.ToString();
        }
    }
}
