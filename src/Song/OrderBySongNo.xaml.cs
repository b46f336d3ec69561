/*
 * Orders a typed song number into a room. A tap first reads the stored LoginKey and opens the
 * mobile-order login page if the key has expired. It then requires a non-blank song number and
 * sends the store ID, bill number and trimmed song number through RoomOrderSong. When the service
 * raises OrderSongResult, the handler shows success or failure and names the song from _SongNo.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using com.dalterix.V2.Utility;

namespace com.dalterix.V2.Song
{
    /// <summary>
    /// 輸入曲號點歌: orders the typed song number into the room whose code was entered.
    /// </summary>
    public partial class OrderBySongNo : PhoneApplicationPage
    {
        private SongService _SongService = new SongService(new SongServiceMethod.RoomOrderSong());
        private WebServiceCaller<SongService> _SongServiceCaller;
        /// <summary>
        /// Kept so the reply handler can name the song. A second tap before the reply arrives
        /// overwrites it.
        /// </summary>
        private string _SongNo = string.Empty;

        public OrderBySongNo()
        {
            InitializeComponent();
            _SongService.PropertyChanged += new PropertyChangedEventHandler(_SongService_PropertyChanged);
        }

        void _SongService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "OrderSongResult")
            {
                // The reply is kept whole as text; the service answers true for an ordered song.
                if (_SongService.OrderSongResult.Contains(">true<"))
                    MessageBox.Show(string.Format("曲號：{0}  點播成功", _SongNo));
                else
                    MessageBox.Show("點歌失敗!!請洽門市人員");
            }
        }

        private void imgbtnOrder_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                LoginKey key = new LoginKey().RetrieveKey();
                // The key is read fresh on each tap, so a login made on the mobile-order page
                // counts on the next tap.
                if (key.IsExpired)
                {
                    NavigationService.Navigate(new Uri("/Song/MobileOrderLogin.xaml?source=/Song/OrderBySongNo.xaml", UriKind.Relative));
                    return;
                }
                if (string.IsNullOrEmpty(txtSongNo.Text.Trim()))
                {
                    MessageBox.Show("請輸入曲號", "提醒", MessageBoxButton.OK);
                    return;
                }
                // The trimmed text is both sent and shown, so " 123 " goes out and is reported as
                // "123".
                _SongNo = txtSongNo.Text.Trim();
                if (_SongServiceCaller == null)
                    _SongServiceCaller = new WebServiceCaller<SongService>(_SongService);
                // The store ID and bill number come from the login key, so the song goes to the
                // room that key belongs to.
                _SongServiceCaller.Run(new string[] { key.StoreID, key.BillNo, _SongNo });
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }
    }
}
