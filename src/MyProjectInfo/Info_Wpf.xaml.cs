/*
 * A WPF window shows two caller-supplied strings and offers buttons and links. Two handlers open a
 * web address and then close the window, one opens an address and leaves the window open, and one
 * only closes it. The mouse enter and leave handlers are empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MyProjectInfo
{
    /// <summary>
    /// Interaction logic for Info_Wpf.xaml
    /// </summary>
    public partial class Info_Wpf : Window
    {
        /// <summary>
        /// InitializeComponent must run first, because the named text blocks exist only after the
        /// XAML has loaded.
        /// </summary>
        public Info_Wpf(string text1, string text2)
        {
            InitializeComponent();
            textBlock.Text = text1;
            textBlock1.Text = text2;
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.vendor.example/softbuy/index.html");
            this.Close();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the address but leaves the window open.
        /// </summary>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.vendor.example/");
        }

        private void Hyperlink_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        private void Hyperlink_MouseLeave(object sender, MouseEventArgs e)
        {

        }

        private void Hyperlink_Click_1(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.vendor.example/softbuy/index.html");
            Close();
        }
    }
}
