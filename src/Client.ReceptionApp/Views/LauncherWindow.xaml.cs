/*
 * Code-behind that only loads the launcher window's XAML layout.
 */
using System.Windows;

namespace FrontDesk.Client.ReceptionApp.Views
{
    public partial class LauncherWindow : Window
    {
        public LauncherWindow()
        {
            InitializeComponent();
        }
    }
}
