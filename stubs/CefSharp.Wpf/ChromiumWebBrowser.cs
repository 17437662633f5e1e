// Stand-in for CefSharp.Wpf's ChromiumWebBrowser, which the package registry does not serve:
// no Chromium engine, the page is shown by WPF's own WebBrowser.
using System;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : ContentControl
    {
        public static readonly DependencyProperty AddressProperty = DependencyProperty.Register(
            nameof(Address), typeof(string), typeof(ChromiumWebBrowser), new PropertyMetadata(OnAddressChanged));

        private readonly WebBrowser _webBrowser = new WebBrowser();

        public ChromiumWebBrowser()
        {
            Content = _webBrowser;
        }

        public string Address
        {
            get => (string)GetValue(AddressProperty);
            set => SetValue(AddressProperty, value);
        }

        /// <summary>
        /// Unlike CefSharp, Address here only drives navigation and is never updated when the page
        /// itself navigates.
        /// </summary>
        private static void OnAddressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ChromiumWebBrowser)d)._webBrowser.Navigate(new Uri((string)e.NewValue));
        }
    }
}
