/*
 * Search page where the user types a singer and a song title and can pick a word count before
 * opening the result page. The constructor creates a service for word-count groups and subscribes
 * to it. On Loaded the service is run with no arguments, and when it raises SongWordCountResult
 * the list picker is filled from it. The search button places the entered values and the incoming
 * "source" value into the query string of SearchSongResult.xaml.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using com.dalterix.V2.Utility;

namespace com.dalterix.V2.Song
{
    public partial class SearchSong : PhoneApplicationPage
    {
        /// <summary>
        /// Service and caller for the word-count choices. The caller is created on the first Loaded
        /// event and reused after that.
        /// </summary>
        private SongService _SongWordCountService;
        private WebServiceCaller<SongService> _SongWordCountServiceCaller;

        private string _Source = string.Empty;
        public SearchSong()
        {
            InitializeComponent();
            try
            {
                if (_SongWordCountService == null) 
                {
                    _SongWordCountService = new SongService(new SongServiceMethod.SelectSongWordAmtGroup());
                }
                _SongWordCountService.PropertyChanged += new PropertyChangedEventHandler(_SongWordCountService_PropertyChanged);
            }
            catch
            {
                //錯誤訊息
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // The indexer throws if the "source" key is missing, and this call is outside any try
            // block.
            _Source = NavigationContext.QueryString["source"];
        }

        private void _SongWordCountService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "SongWordCountResult")
                {
                    // The picker's items come straight from the service result, so each selected
                    // item must be a ListPickerData for the search tap to read its IDColumn.
                    lstSongWordCount.ItemsSource = this._SongWordCountService.SongWordCountResult;
                }
            }
            catch
            {
                //錯誤訊息
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void imgbtnSearch_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                string singerWord = this.txtSinger.Text.Trim();
                string songWord = this.txtSong.Text.Trim();
                // Stays empty when no word count is selected, and the empty value is still sent in
                // the query string.
                string wordAmt = "";

                if (this.lstSongWordCount.SelectedIndex != -1)
                {
                    wordAmt = (this.lstSongWordCount.SelectedItem as ListPickerData).IDColumn;
                }

                // Only singer and song are escaped, so "A B" becomes "A%20B". wordAmt and _Source
                // are inserted as they are, and _Source goes first through placeholder {3}.
                this.NavigationService.Navigate(new Uri(string.Format("/Song/SearchSongResult.xaml?source={3}&singer={0}&song={1}&wordAmt={2}", Uri.EscapeDataString(singerWord), Uri.EscapeDataString(songWord), wordAmt, _Source), UriKind.Relative));
            }
            catch
            {
                //錯誤訊息
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_SongWordCountServiceCaller == null)
                {
                    _SongWordCountServiceCaller = new WebServiceCaller<SongService>(this._SongWordCountService);
                }
                // Runs on every Loaded event, so returning to the page queries the word counts
                // again.
                _SongWordCountServiceCaller.Run(new string[0]);
            }
            catch
            {
                //錯誤訊息
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }
    }
}
