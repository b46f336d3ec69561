/*
 * Shows a promotion page for a URL passed as the "target" query parameter. OnNavigatedTo stores
 * the URL. When the browser control starts navigating, the handler loads an HTML string whose
 * frameset points at that URL. A failed browser navigation shows a message. The back key asks for
 * confirmation when there is no earlier page, because leaving would close the app; otherwise it
 * goes back itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace com.dalterix.V2.Promotion
{
    public partial class PromoPage : PhoneApplicationPage
    {
        private string _TargetUri;

        public PromoPage()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            try
            {
                // A missing "target" key throws, and the empty catch leaves _TargetUri null.
                _TargetUri = NavigationContext.QueryString["target"];
            }
            catch { }
        }

        private void webImage_Navigating(object sender, Microsoft.Phone.Controls.NavigatingEventArgs e)
        {
            try
            {
                // The stored URL fills {0} as the frame source, without quotes. The viewport meta
                // tag turns off user scaling.
                string html = String.Format(@"<html><head>" +
                                        "<meta name=\"Viewport\" content=\"user-scalable=no\"" +
                                        "content=\"width=160\" id=\"Viewport\"/>" +
                                        "<frameset><frame src={0} /></frameset></head><body></body></html>",
                                        _TargetUri);

                (sender as WebBrowser).NavigateToString(html);
            }
            catch (Exception) { }
        }

        private void webPromo_NavigationFailed(object sender, System.Windows.Navigation.NavigationFailedEventArgs e)
        {
            MessageBox.Show("Ooooooops! 圖片不存在");
        }

        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // An empty back stack means the back press would exit the app. Cancel keeps the
                // app open, and OK lets the default exit go ahead.
                if (!this.NavigationService.CanGoBack)
                {
                    var result = MessageBox.Show("系統即將關閉，確定要離開？", "詢問", MessageBoxButton.OKCancel);
                    if (MessageBoxResult.Cancel == result)
                    {
                        e.Cancel = true;
                    }
                    return;
                }
                else
                {
                    this.NavigationService.GoBack();
                    // The page already went back itself, so the default back handling is cancelled
                    // to stop a second step.
                    e.Cancel = true;
                }
            }
            catch { }
        }
    }
}
