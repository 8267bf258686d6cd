/*
 * Wraps a raw window handle as an IWin32Window, so WinForms dialogs can use that window as their
 * owner.
 */
using System;

namespace MyClass
{
    ///<summary>  
    ///设置revit窗口父类
    ///</summary>
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr _hwnd;

        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }


}
