using System;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;

namespace MyFunction
{
    /// <summary>
    /// 模拟鼠标和键盘操作：在框选提示出现前拖出选择框，选择结束后按下“完成”
    /// </summary>
    public static class MouseFlag
    {
        [DllImport("user32.dll")]
        static extern bool SetCursorPos(int X, int Y);
        [DllImport("user32.dll")]
        static extern void mouse_event(uint dwFlags, int dx, int dy, uint dwData, UIntPtr dwExtraInfo);
        [DllImport("user32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        const uint MOUSEEVENTF_LEFTDOWN = 0x0002;
        const uint MOUSEEVENTF_LEFTUP = 0x0004;
        const uint KEYEVENTF_KEYUP = 0x0002;
        const byte VK_RETURN = 0x0D;

        //模拟输入只在Windows上有对象（user32）；其他系统上不发送
        static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// 按住左键从矩形左上角拖到右下角（框选），dwData随鼠标事件传出
        /// </summary>
        public static void MouseLeftBoxSel(Rectangle Rec, uint dwData)
        {
            if (!IsWindows)
                return;
            SetCursorPos(Rec.Left, Rec.Top);
            mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, dwData, UIntPtr.Zero);
            SetCursorPos(Rec.Right, Rec.Bottom);
            mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, dwData, UIntPtr.Zero);
        }

        /// <summary>
        /// 按下回车，结束当前的多选
        /// </summary>
        public static void SetOk()
        {
            if (!IsWindows)
                return;
            keybd_event(VK_RETURN, 0, 0, UIntPtr.Zero);
            keybd_event(VK_RETURN, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
        }
    }
}
