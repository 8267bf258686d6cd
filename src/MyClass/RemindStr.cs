using System.ComponentModel;

namespace MyClass
{
    /// <summary>
    /// 提示文字：外部事件执行时写入的状态文字（当前操作、下一步提示等），窗口订阅变化后显示
    /// </summary>
    public class RemindStr : INotifyPropertyChanged
    {
        private string str1;
        private string str2;
        private string str3;
        private string str4;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Str1
        {
            get { return str1; }
            set { str1 = value; OnChanged("Str1"); }
        }
        public string Str2
        {
            get { return str2; }
            set { str2 = value; OnChanged("Str2"); }
        }
        public string Str3
        {
            get { return str3; }
            set { str3 = value; OnChanged("Str3"); }
        }
        public string Str4
        {
            get { return str4; }
            set { str4 = value; OnChanged("Str4"); }
        }

        private void OnChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
