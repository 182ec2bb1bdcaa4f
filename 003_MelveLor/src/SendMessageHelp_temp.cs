/*
 * Sends a text string to another top-level window found by its title. FindWindow locates the
 * window, then a WM_COPYDATA message carries the text in a CopyDataStruct, with the string
 * marshalled as an ANSI pointer. SendMessage is synchronous and its return value is ignored.
 * Nothing is sent when the message is null or no window matches.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;//调用非托管代码
#pragma warning disable CA1401, CA1720, CA1806
namespace MelveLor
{
    public  class SendMessageHelp_temp
    {

        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        public const int WM_COPYDATA = 0x004A;
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref CopyDataStruct lParam);
        public static void SendMess(string windowName, string strMsg)
        {//窗体名称   "Form2"
            if (strMsg == null) return;
            IntPtr ptr1 = FindWindow(null, windowName);
            if (ptr1 != IntPtr.Zero)
            {
                CopyDataStruct structure1;
                structure1.dwData = IntPtr.Zero;
                structure1.lpData = strMsg;
                // The length is the byte count in the default encoding plus one for the
                // terminating zero, so "abc" gives cbData 4.
                structure1.cbData = Encoding.Default.GetBytes(strMsg).Length + 1;
                int num1 = 0;
                SendMessage(ptr1, WM_COPYDATA, num1, ref structure1);
            }
        }
    }
}
#pragma warning restore CA1401, CA1720, CA1806
