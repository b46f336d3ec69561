/*
 * Lists chart songs in a Pivot and lets the user add a tapped song to their song book or order it
 * for a room. OnNavigatedTo reads source and SongKind from the query. For source Order it loads
 * the login key and switches lists to the order template; for any other source it loads member
 * info. It then sets the title and starts two requests: one whose reply removes Pivot items by
 * song kind, and one whose reply fills each remaining list. Tapping a song image goes, by source,
 * to InsertMySongBookAsync or, through OrderInsert, to RoomOrderSongAsync, and each reply shows
 * its own message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;
using com.dalterix.V2.SongsWebServices;
using System.ComponentModel;
using System.Windows.Resources;
using com.dalterix.V2.Utility;
using com.dalterix.V2.Member;

namespace com.dalterix.V2.Song
{
    public partial class Songs : PhoneApplicationPage
    {
        /// <summary>
        /// 歌曲來源
        /// </summary>
        private string _Source = "Billboard";
        /// <summary>
        /// Pivot類別
        /// </summary>
        private string _SongKind = "";
        /// <summary>
        ///  歌手館WebService服務
        /// </summary>
        private SongsLinqServicesSoapClient _Poxy = new SongsLinqServicesSoapClient();
        /// <summary>
        /// Loaded in OnNavigatedTo only when source is not Order; the book-insert branch of
        /// imgInsert_Tap reads Logined from it.
        /// </summary>
        private UserInfo user;
        /// <summary>
        /// Loaded only when source is Order; OrderInsert takes StoreID and BillNo from it.
        /// </summary>
        private LoginKey key;

        /// <summary>
        ///  建構子
        /// </summary>
        public Songs()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  連線到song 頁面發生。
        /// </summary>
        /// <param name="e">事件資料</param>
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            try
            {
                // A missing key throws into the catch below, which shows an error and skips the
                // rest of the setup.
                _Source = NavigationContext.QueryString["source"];
                _SongKind = NavigationContext.QueryString["SongKind"];
                if (_Source == "Order")
                {
                    if (key == null)
                        key = new LoginKey();

                    // The fresh instance is replaced by whatever RetrieveKey returns.
                    key = key.RetrieveKey();

                    //變更點歌按鈕
                    for (int i = 1; i < pvtSongs.Items.Count; i++)
                    {
                        ListBox ls = (ListBox)((PivotItem)pvtSongs.Items[i]).FindName(string.Format("ls{0}", i));
                        if (ls != null)
                        {
                            ls.ItemTemplate = this.Resources["DataTL2Order"] as DataTemplate;
                        }
                    }
                }
                else
                {
                    if (user == null)
                        user = (new UserInfo()).GetUserInfo();
                }
                // The title is set first, then the two service requests start. Each reply updates
                // the Pivot whenever it arrives, in either order.
                SetPivot();
                SetPivotItem();
                SongDataBind();
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// 設定Pivot的表頭
        /// </summary>
        private void SetPivot()
        {
            string result = string.Empty;
            try
            {
                // Codes O, T and N have their own titles; any other code, including the empty
                // default, gets the general chart title.
                switch (_SongKind)
                {
                    case "O":
                        result = "點播排行榜";
                        break;
                    case "T":
                        result = "新歌排行榜";
                        break;
                    case "N":
                        result = "新進歌曲";
                        break;
                    default:
                        result = "音樂強榜";
                        break;
                }
                pvtSongs.Title = result;

            }
            catch (Exception)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");

            }
        }

        /// <summary>
        /// 隱藏PivotItem
        /// </summary>
        private void SetPivotItem()
        {
            try
            {
                string langu = _SongKind;
                // Codes I, S and M ask for kinds under N, e.g. SongKind "S" sends "N"; other codes
                // are sent unchanged.
                if (_SongKind == "I" || _SongKind == "S" || _SongKind == "M")
                {
                    langu = "N";
                }
                // Attached before the request starts, so the reply cannot arrive unhandled.
                _Poxy.SelectSongKindCompleted += delegate(object ss, SelectSongKindCompletedEventArgs arg)
                {
                    if (arg.Error != null)
                    {
                        MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
                        return;
                    }
                    // Each returned SongKindID names the item to drop, e.g. ID 4 removes
                    // "pviType4"; kinds that are not returned keep their items.
                    foreach (var item in arg.Result)
                    {
                        pvtSongs.Items.Remove(pvtSongs.FindName(string.Format("pviType{0}", item.SongKindID)));
                    }
                };
                _Poxy.SelectSongKindAsync(langu, string.Empty, false);
            }
            catch (Exception)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");

            }
        }

        /// <summary>
        /// 取得請求Service中的歌曲資料
        /// </summary>
        private void SongDataBind()
        {
            // Every request below sends this same SongLangu value; only the service method changes
            // with SongKind.
            SongLangu type = SongsWebServices.SongLangu.歌曲;
            try
            {
                // O calls the radio top list and T the new-song top list. N and every other code
                // call the new-songs list, and every handler binds the same way.
                switch (_SongKind)
                {
                    //點播排行榜
                    case "O":
                        _Poxy.SelectTopRadioSongsCompleted += delegate(object ss, SelectTopRadioSongsCompletedEventArgs arg)
                        {
                            if (arg.Error != null)
                            {
                                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
                                return;
                            }
                            // Item names must be "pviType" followed by an integer, otherwise
                            // int.Parse throws. Inside this reply handler that exception is
                            // outside SongDataBind's try.
                            for (int i = 0; i < pvtSongs.Items.Count; i++)
                            {
                                // Item "pviType{n}" shows list "ls{n}" with the songs whose
                                // LanguType equals n, whichever items the song kinds removed
                                // before this reply.
                                int languType = int.Parse(((PivotItem)pvtSongs.Items[i]).Name.Replace("pviType", ""));
                                ListBox ls = (ListBox)((PivotItem)pvtSongs.Items[i]).FindName(string.Format("ls{0}", languType));
                                if (ls != null)
                                {
                                    // Where is lazy; the filter runs when the ListBox
                                    // enumerates it, and each loop pass binds its own query on
                                    // its own languType.
                                    ls.ItemsSource = arg.Result.Where(c => c.LanguType == languType);
                                }
                            }
                        };
                        _Poxy.SelectTopRadioSongsAsync(type);
                        break;
                    //新歌排行榜
                    case "T":
                        _Poxy.SelectTopNewSongsCompleted += delegate(object ss, SelectTopNewSongsCompletedEventArgs arg)
                        {
                            if (arg.Error != null)
                            {
                                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
                                return;
                            }
                            for (int i = 0; i < pvtSongs.Items.Count; i++)
                            {
                                // Same pairing as in the O handler: "pviType5" gives languType 5
                                // and list "ls5".
                                int languType = int.Parse(((PivotItem)pvtSongs.Items[i]).Name.Replace("pviType", ""));
                                ListBox ls = (ListBox)((PivotItem)pvtSongs.Items[i]).FindName(string.Format("ls{0}", languType));
                                if (ls != null)
                                {
                                    ls.ItemsSource = arg.Result.Where(c => c.LanguType == languType);
                                }
                            }
                        };
                        _Poxy.SelectTopNewSongsAsync(type);
                        break;
                    //新進歌曲
                    case "N":
                        _Poxy.SelectNewSongsCompleted += delegate(object ss, SelectNewSongsCompletedEventArgs arg)
                        {
                            if (arg.Error != null)
                            {
                                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
                                return;
                            }
                            for (int i = 0; i < pvtSongs.Items.Count; i++)
                            {
                                int languType = int.Parse(((PivotItem)pvtSongs.Items[i]).Name.Replace("pviType", ""));
                                ListBox ls = (ListBox)((PivotItem)pvtSongs.Items[i]).FindName(string.Format("ls{0}", languType));
                                if (ls != null)
                                {
                                    ls.ItemsSource = arg.Result.Where(c => c.LanguType == languType);
                                }
                            }
                        };
                        _Poxy.SelectNewSongsAsync(type);
                        break;
                    default:
                        // Any SongKind outside O, T and N, e.g. "I", takes the new-songs request,
                        // the same as N.
                        _Poxy.SelectNewSongsCompleted += delegate(object ss, SelectNewSongsCompletedEventArgs arg)
                        {
                            if (arg.Error != null)
                            {
                                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
                                return;
                            }
                            for (int i = 0; i < pvtSongs.Items.Count; i++)
                            {
                                int languType = int.Parse(((PivotItem)pvtSongs.Items[i]).Name.Replace("pviType", ""));
                                ListBox ls = (ListBox)((PivotItem)pvtSongs.Items[i]).FindName(string.Format("ls{0}", languType));
                                if (ls != null)
                                {
                                    ls.ItemsSource = arg.Result.Where(c => c.LanguType == languType);
                                }
                            }
                        };
                        _Poxy.SelectNewSongsAsync(type);
                        break;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// 點播歌曲
        /// </summary>
        /// <param name="songID"></param>
        /// <returns></returns>
        private string OrderInsert(string songID)
        {
            try
            {
                // Both values come from the key read in OnNavigatedTo for source Order. If either
                // is null or empty, no request is sent and the not-verified text is returned
                // instead.
                string storeID = key.StoreID;
                string billNo = key.BillNo;

                if (!string.IsNullOrEmpty(storeID) && !string.IsNullOrEmpty(billNo))
                {
                    // The outcome is shown when the reply comes. The handler is the call's user
                    // state, so each order answers only its own reply and then unhooks.
                    EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ordered = null;
                    ordered = delegate(object ss, System.ComponentModel.AsyncCompletedEventArgs arg)
                    {
                        if (arg.UserState != ordered) return;
                        _Poxy.RoomOrderSongCompleted -= ordered;
                        MessageBox.Show(arg.Error == null ? string.Format("曲號：{0}  點播成功", songID) : "點歌失敗!!請洽門市人員");
                    };
                    _Poxy.RoomOrderSongCompleted += ordered;
                    _Poxy.RoomOrderSongAsync(storeID, billNo, songID, ordered);
                    // Returns null once the request is sent, so imgInsert_Tap shows nothing now.
                    return null;
                }
                else
                    return "尚未驗証!請輸入驗証碼~~";
            }
            catch
            {
                // Any exception becomes the order-failure text, which the caller shows.
                return "點歌失敗!!請洽門市人員";
            }
        }

        /// <summary>
        /// 新增我的Song刊
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgInsert_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            string songID = string.Empty;
            // Collects text to show at once; null means a reply handler shows it later.
            string returnMessage = string.Empty;
            Image img = (Image)sender;
            try
            {
                // The tapped image's DataContext, converted to text and trimmed, is used as the
                // song ID.
                songID = img.DataContext.ToString().Trim();
                switch (_Source)
                {
                    //新增mySong刊
                    case "MySong":
                    // MySong and Billboard share the book insert; user was loaded in OnNavigatedTo
                    // for both sources.
                    case "Billboard":
                        string userID = string.Empty;
                        // A user who is not logged in gets the login prompt instead, and the early
                        // return skips the message step below.
                        if (user.Logined)
                        {
                            userID = user.MemberInfo.ID.Trim();
                            // The message is shown when the service replies, as for an order.
                            EventHandler<System.ComponentModel.AsyncCompletedEventArgs> inserted = null;
                            inserted = delegate(object ss, System.ComponentModel.AsyncCompletedEventArgs arg)
                            {
                                if (arg.UserState != inserted) return;
                                _Poxy.InsertMySongBookCompleted -= inserted;
                                MessageBox.Show(arg.Error == null ? string.Format("曲號：{0}  加入成功！！", songID) : "抱歉，應用程式發生錯誤，請重試");
                            };
                            _Poxy.InsertMySongBookCompleted += inserted;
                            _Poxy.InsertMySongBookAsync(userID, songID, inserted);
                            returnMessage = null;
                        }
                        else
                        {
                            MemberLogin();
                            return;
                        }
                        break;
                    //點歌
                    case "Order":
                        // On the order path, OrderInsert's return value decides whether a message
                        // is shown now.
                        returnMessage = OrderInsert(songID);
                        break;
                }
                // null: the reply shows the message.
                if (returnMessage != null)
                    MessageBox.Show(returnMessage);
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");

            }
        }

        /// <summary>
        /// 登入
        /// </summary>
        /// <param name="sender">tblLogin</param>
        /// <param name="e">事件</param>
        private void txtLogin_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // The tag chooses the action: KeyLogin opens the main page with returnIndex=5, and
            // MemberLogin or any other tag runs the member login prompt.
            string logintype = ((TextBlock)sender).Tag.ToString();
            try
            {
                switch (logintype)
                {
                    case "MemberLogin":
                        MemberLogin();
                        break;
                    case "KeyLogin":
                        NavigationService.Navigate(new Uri("/MainPage.xaml?returnIndex=5", UriKind.Relative));
                        break;
                    default:
                        MemberLogin();
                        break;
                }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");

            }
        }

        //會員登入
        private void MemberLogin()
        {
            try
            {
                // Only OK navigates; Cancel leaves the page as it is.
                if (MessageBox.Show("此功能需先登入會員才能使用，是否要現在登入？", "詢問", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    // The query carries this page's path, the selected Pivot index, SongKind and
                    // the current source.
                    NavigationService.Navigate(new Uri(string.Format("/Member/Login.xaml?source={0}&returnIndex={1}&SongKind={2}&songCaller={3}", "/Song/Songs.xaml", pvtSongs.SelectedIndex, _SongKind, _Source), UriKind.Relative));
                }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");

            }
        }

        /// <summary>
        /// 進入查詢頁面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // The current source is passed on to the search page.
                NavigationService.Navigate(new Uri(string.Format("/Song/SearchSong.xaml?source={0}", _Source), UriKind.Relative));
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");

            }
        }

        /// <summary>
        /// 回主頁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuMain_Click(object sender, EventArgs e)
        {
            try
            {
                NavigationService.Navigate(new Uri("/MainPage.xaml?returnIndex=6", UriKind.Relative));
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");

            }
        }

        private void menuLogout_Click(object sender, EventArgs e)
        {
            try
            {
                // user is null on pages opened with source "Order"; a new one logs out the same.
                if (user == null) user = new UserInfo();
                user.Logout();
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");

            }
        }
        private void ShowSelectionChange()
        {
        }
        private void pvtSongs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowSelectionChange();
        }
    }
}
