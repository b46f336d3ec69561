/*
 * Checks a verification code against a song service and, on a match, saves the returned store ID
 * and bill number as a login key, then navigates back to the page given as source. Tapping the
 * login image or pressing Enter runs Login, which sends the uppercased code through a lazily
 * created WebServiceCaller. The answer arrives through the service's PropertyChanged event for
 * LoginKeyResult. Singer, song and word count are kept only to rebuild the query for a search
 * result page.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;
using com.dalterix.V2.Utility;

namespace com.dalterix.V2.Song
{
    public partial class MobileOrderLogin : PhoneApplicationPage
    {
        /// <summary>
        /// Target page of the return navigation; the other query values below are forwarded only
        /// when this contains SearchSongResult.xaml.
        /// </summary>
        private string _Source = string.Empty;
        private string _Singer = string.Empty;
        private string _Song = string.Empty;
        private string _WordAmt = string.Empty;

        private SongService _SongService;
        private WebServiceCaller<SongService> _SongServiceCaller;

        public MobileOrderLogin()
        {
            InitializeComponent();

            try
            {
                if (_SongService == null)
                {
                    _SongService = new SongService(new SongServiceMethod.LoginKeysSelect());
                }
                _SongService.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_SongService_PropertyChanged);
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// 當連結到Song時
        /// </summary>
        /// <param name="e"></param>
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            _Source = NavigationContext.QueryString["source"];
            try
            {
                // If any of these three keys is absent, the indexer throws KeyNotFoundException
                // and the empty catch swallows it. That field and the ones after it then keep
                // their previous values, which are string.Empty on a first visit.
                _Singer = NavigationContext.QueryString["singer"];
                _Song = NavigationContext.QueryString["song"];
                _WordAmt = NavigationContext.QueryString["wordAmt"];
            }
            catch
            {
            }
        }

        private void _SongService_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "LoginKeyResult")
                {
                    if (_SongService.LoginKeyResult.Count == 0)
                    {
                        // An empty result list means no key matched; the message repeats the
                        // trimmed text the user typed.
                        MessageBox.Show(string.Format("查無此【{0}】驗證碼，請重新輸入", txtKey.Text.Trim()), "提醒", MessageBoxButton.OK);
                    }
                    else
                    {
                        //儲存key
                        ListPickerData data = _SongService.LoginKeyResult[0];
                        // Only the first result is used: its IDColumn becomes StoreID and its
                        // NameColumn becomes BillNo, the pair that OrderInsert on the Songs page
                        // requires.
                        LoginKey key = new LoginKey();
                        key.StoreID = data.IDColumn;
                        key.BillNo = data.NameColumn;
                        key.StoredKey(key);

                        //判斷該轉向
                        if (_Source.Contains("SearchSongResult.xaml"))
                        {
                            // Singer and song are escaped so that characters such as & or spaces
                            // cannot break the query, e.g. "A&B" becomes "A%26B"; wordAmt is
                            // passed as is.
                            NavigationService.Navigate(new Uri(string.Format("{0}?source={1}&singer={2}&song={3}&wordAmt={4}", _Source, "Mobile", Uri.EscapeDataString(_Singer), Uri.EscapeDataString(_Song), _WordAmt), UriKind.Relative));
                        }
                        else
                        {
                            // For any other source the page returns with source=Order, e.g.
                            // "/Song/Songs.xaml" becomes "/Song/Songs.xaml?source=Order", which
                            // makes the Songs page read the key back.
                            NavigationService.Navigate(new Uri(string.Format("{0}?source={1}", _Source, "Order"), UriKind.Relative));
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("驗證失敗，請洽客服人員", "提醒", MessageBoxButton.OK);
            }
        }

        private void imgLoginButton_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            Login();
        }

        private void txtKey_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Login();
            }
        }

        
        /// <summary>
        /// 登入
        /// </summary>
        private void Login()
        {
            try
            {
                // Whitespace-only input counts as empty, so no request is sent.
                if (string.IsNullOrEmpty(txtKey.Text.Trim()))
                {
                    MessageBox.Show("請輸入驗證碼", "提醒", MessageBoxButton.OK);
                }
                else
                {
                    //Call WebService
                    if (_SongServiceCaller == null)
                    {
                        // Created on the first login attempt and reused for later ones, all
                        // sharing the one _SongService.
                        _SongServiceCaller = new WebServiceCaller<SongService>(_SongService);
                    }
                    // Only the third slot carries the code, trimmed and uppercased: " ab12 " is
                    // sent as "AB12".
                    string[] para = new string[3]{"","",txtKey.Text.Trim().ToUpper()};
                    //start call webservice
                    _SongServiceCaller.Run(para);
                }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }

        }
    }
}
