/*
 * Opens a serial port as a file with Win32 CreateFile, wraps the handle in a FileStream, writes
 * one control sequence and closes it. The default port is COM2, and a constructor can name
 * another. PrintLine returns an empty string on success or an error message when the port cannot
 * be opened.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace MelveLor
{
    public class POSPrinter
    {
        /// <summary>
        /// This CreateFile disposition opens only an existing device or file and never creates one.
        /// </summary>
        const int OPEN_EXISTING = 3;

        /// <summary>
        /// 打开端口
        /// </summary>
        /// <param name="lpFileName"></param>
        /// <param name="dwDesiredAccess"></param>
        /// <param name="dwShareMode"></param>
        /// <param name="lpSecurityAttributes"></param>
        /// <param name="dwCreationDisposition"></param>
        /// <param name="dwFlagsAndAttributes"></param>
        /// <param name="hTemplateFile"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", EntryPoint = "CreateFile", CharSet = CharSet.Auto)]
        static extern IntPtr CreateFile(
                string lpFileName,
                int dwDesiredAccess,
                int dwShareMode,
                int lpSecurityAttributes,
                int dwCreationDisposition,
                int dwFlagsAndAttributes,
                int hTemplateFile
                );
        private string prnPort = "COM2";

        public POSPrinter()
        {}
        public POSPrinter(string prnPort)
        {
            this.prnPort = prnPort;
        }

        public string PrintLine()
        {
            // GENERIC_WRITE access. A share mode of 0 means no other handle can open the port
            // while this one is open.
            UInt32 Genericwrite = 0x40000000;
            UInt32 nonexclusive = 0x00000000;
            UInt32 nullpointer = 0;
            UInt32 nullvalue = 0;
            IntPtr hFile = CreateFile(prnPort, (int)Genericwrite, (int)nonexclusive, (int)nullvalue, OPEN_EXISTING, (int)nullpointer, (int)nullpointer);
            // CreateFile signals failure with INVALID_HANDLE_VALUE, which is -1.
            if (hFile.ToInt32() == -1)
            {
                return ("打开COM1失败");
            }
            // The FileStream takes over the raw handle, so closing the stream also releases the
            // port.
            FileStream fs = new FileStream(hFile, FileAccess.ReadWrite);

            StreamWriter writer = new StreamWriter(fs, System.Text.Encoding.Default);

            writer.Write((char)27 + "p" + (char)0 + (char)60 + (char)255);  //开钱箱
            // Closing the writer flushes its buffered characters to the port before the stream is
            // closed.
            writer.Close();
            fs.Close();
            return "";
        }
    }
}
