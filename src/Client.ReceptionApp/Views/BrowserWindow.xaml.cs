/*
 * Code-behind that only loads the browser window's XAML layout.
 */
using System.Windows;

namespace FrontDesk.Client.ReceptionApp.Views
{
    public partial class BrowserWindow : Window
    {
        public BrowserWindow()
        {
            InitializeComponent();
        }
    }
}
