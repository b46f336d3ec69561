/*
 * Holds the signed-in member's booking list for binding. The constructor subscribes to a
 * BookingService, LoadData starts a request through a lazily created WebServiceCaller, and when
 * the service reports BookingQeruyResult the handler replaces Items and sets IsDataLoaded.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using com.dalterix.V2.Utility;
using com.dalterix.V2.Member;
using BookingServiceMethod = com.dalterix.V2.Utility.BookingServiceMethod;

namespace com.dalterix.V2
{
    public class MainViewModel_BookingInfo : INotifyPropertyChanged
    {  
        /// <summary>
        /// Created at field initialization with the SelectOrderInfo method, so it exists before the
        /// constructor attaches its handler.
        /// </summary>
        private BookingService _Service = new BookingService(new BookingServiceMethod.SelectOrderInfo());
        private WebServiceCaller<BookingService> _BookingInfoServiceCaller;

        #region Data Pool/Items
        public bool IsDataLoaded
        {
            get;
            private set;
        }

        private ObservableCollection<ItemViewModel_BookingInfo> _Items;
        public ObservableCollection<ItemViewModel_BookingInfo> Items
        {
             get
             {
                 return _Items;
             }
             set
             {
                 _Items = value;
                 NotifyPropertyChanged("Items");
             }
        }
        #endregion

        public MainViewModel_BookingInfo()
        {
            this.Items = new ObservableCollection<ItemViewModel_BookingInfo>();            
            _Service.PropertyChanged += new PropertyChangedEventHandler(service_PropertyChanged);
        }

        void service_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Must match the exact property name the service raises; every other change is
            // ignored.
            if (e.PropertyName == "BookingQeruyResult")
            {
                // Replacing the collection goes through the Items setter, which raises Items so
                // bound views pick up the new list.
                this.Items = _Service.BookingQeruyResult;
                this.IsDataLoaded = true;
            }
        }

        public void LoadData()
        {
            try
            {
                UserInfo info = new UserInfo().GetUserInfo();
                // The member ID fills the first of five parameters; the rest are null.
                string[] selectParms = { info.MemberInfo.ID, null, null, null, null };
                // Built on the first call and reused, so later loads run through the same caller
                // and service.
                if (null == _BookingInfoServiceCaller)
                {
                    _BookingInfoServiceCaller = new WebServiceCaller<BookingService>(_Service);
                }
                this._BookingInfoServiceCaller.Run(selectParms);
            }
            catch (Exception ex)
            {
                // Any failure, including a null info when GetUserInfo catches an exception, is
                // shown to the user instead of propagated.
                MessageBox.Show(ex.Message);
            }

        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        // Used to notify the page that a data property in the view model has changed
        private void NotifyPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
