/*
 * Shows the logged-in member's song book through MainViewModel_Songs and deletes songs through its
 * own SongService. On each navigation the user is read again. A guest is sent to the login page
 * the first time and sent back if still a guest on return. A delete tap sends the member ID and
 * the tapped image's DataContext as the song ID. When the delete service raises
 * DeleteMySongBookResult, the song book is reloaded for that member, so the list shows the
 * removal.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using com.dalterix.V2.Member;
using com.dalterix.V2.Utility;

namespace com.dalterix.V2.Song
{
    /// <summary>
    /// 我的歌本: the member's song book, each song with its delete icon. A guest logs in first.
    /// </summary>
    public partial class MySongBook : PhoneApplicationPage
    {
        private MainViewModel_Songs viewModel = new MainViewModel_Songs();
        private SongService _DeleteService = new SongService(new SongServiceMethod.DeleteMySongBook());
        private WebServiceCaller<SongService> _DeleteServiceCaller;
        /// <summary>
        /// Refreshed on every navigation; the delete tap and the delete handler both read
        /// MemberInfo.ID from it.
        /// </summary>
        private UserInfo user;
        /// <summary>
        /// Stays true for the life of this page instance once the login page has been requested.
        /// </summary>
        private bool _LoginAsked = false;

        public MySongBook()
        {
            InitializeComponent();
            DataContext = viewModel;
            _DeleteService.PropertyChanged += new PropertyChangedEventHandler(_DeleteService_PropertyChanged);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            try
            {
                // Reading the user on each visit lets a login made on the login page take effect
                // when navigation comes back here.
                user = new UserInfo().GetUserInfo();
                if (!user.Logined)
                {
                    // A guest is sent to log in once; coming back still a guest leaves the page.
                    if (_LoginAsked)
                        NavigationService.GoBack();
                    else
                        NavigationService.Navigate(new Uri("/Member/Login.xaml?source=/Song/MySongBook.xaml&returnIndex=0", UriKind.Relative));
                    // Set on both branches; on the GoBack branch it is already true.
                    _LoginAsked = true;
                    return;
                }
                // The song book reloads on every visit by a logged-in member, including returns
                // from other pages.
                viewModel.LoadSongBook(user.MemberInfo.ID);
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        void _DeleteService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DeleteMySongBookResult")
                viewModel.LoadSongBook(user.MemberInfo.ID);
        }

        private void imgDelete_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                if (_DeleteServiceCaller == null)
                    _DeleteServiceCaller = new WebServiceCaller<SongService>(_DeleteService);
                // The DataContext is turned into text and trimmed, so a bound value with
                // surrounding spaces is sent without them.
                _DeleteServiceCaller.Run(new string[] { user.MemberInfo.ID, ((Image)sender).DataContext.ToString().Trim() });
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }
    }
}
