/*
 * Declares P/Invoke signatures for two user32 functions and the structs they fill. Together they
 * find the thread that owns a window, then that thread's active, focused and caret windows. Both
 * structs use sequential layout, so their fields follow the native layout in the order they are
 * declared. The process-id argument of GetWindowThreadProcessId is optional in Win32, so
 * IntPtr.Zero can be passed to skip it.
 */
using System;
using System.Runtime.InteropServices;

namespace Selvania.Common.WinApi
{
    /// <summary>
    /// user32.dll
    /// </summary>
    public static class User32
    {
        /// <summary>
        /// 窗口所属线程
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr processId);

        /// <summary>
        /// 线程的界面信息 (焦点, 光标等)
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetGUIThreadInfo(uint threadId, ref GUITHREADINFO info);
    }

    /// <summary>
    /// 矩形
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    /// <summary>
    /// GetGUIThreadInfo 的结果
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct GUITHREADINFO
    {
        /// <summary>
        /// Must be set to Marshal.SizeOf(typeof(GUITHREADINFO)) before GetGUIThreadInfo is called,
        /// or the call fails.
        /// </summary>
        public int cbSize;
        public int flags;
        public IntPtr hwndActive;
        public IntPtr hwndFocus;
        public IntPtr hwndCapture;
        public IntPtr hwndMenuOwner;
        public IntPtr hwndMoveSize;
        public IntPtr hwndCaret;
        /// <summary>
        /// Win32 gives this rectangle in client coordinates of hwndCaret.
        /// </summary>
        public RECT rcCaret;
    }
}
