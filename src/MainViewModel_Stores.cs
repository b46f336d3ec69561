/*
 * Loads store data from two StoreService instances, one for every store with its distance and one
 * for a single store's information. Both services feed one handler, which replaces Items with the
 * replying service's Result and sets IsDataLoaded. LoadData reads the phone's position once and
 * sends it scaled to whole millionths of a degree. LoadSelectStoreInfo sends just the store ID.
 * Each service gets its own WebServiceCaller, created on first use and reused after that. Because
 * both replies replace the same Items, the list shows whichever reply arrived last.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Device.Location;
using com.dalterix.V2.Utility;

namespace com.dalterix.V2
{
    /// <summary>
    /// Loads the stores through the store web service: all stores with their distance from the
    /// phone, or one store's information.
    /// </summary>
    public class MainViewModel_Stores : INotifyPropertyChanged
    {
        /// <summary>
        /// _Service runs the distance query and _StoreInfoService the single-store query, and each
        /// has a matching caller field below.
        /// </summary>
        private StoreService _Service;
        private StoreService _StoreInfoService;
        private WebServiceCaller<StoreService> _ServiceCaller;
        private WebServiceCaller<StoreService> _StoreInfoServiceCaller;

        #region Data Pool/Items
        /// <summary>
        /// Set to true by the first Result from either service and not reset anywhere in this
        /// class.
        /// </summary>
        public bool IsDataLoaded
        {
            get;
            private set;
        }

        private ObservableCollection<ItemViewModel_Stores> _Items;
        public ObservableCollection<ItemViewModel_Stores> Items
        {
            get
            {
                return _Items;
            }
            set
            {
                // A whole new collection replaces the old one, so "Items" is raised for bindings
                // to pick up the new instance.
                _Items = value;
                NotifyPropertyChanged("Items");
            }
        }
        #endregion

        public MainViewModel_Stores()
        {
            this.Items = new ObservableCollection<ItemViewModel_Stores>();
            this._Service = new StoreService(new StoreServiceMethod.SelectDistance2PointByStore());
            this._StoreInfoService = new StoreService(new StoreServiceMethod.SelectStoreInfo());
            // Both services raise "Result"; either reply replaces Items.
            _Service.PropertyChanged += new PropertyChangedEventHandler(service_PropertyChanged);
            _StoreInfoService.PropertyChanged += new PropertyChangedEventHandler(service_PropertyChanged);
        }

        void service_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property names raised by the services are ignored, so only a finished result
            // changes Items.
            if (e.PropertyName == "Result")
            {
                // The cast holds because only the two StoreService instances subscribe this
                // handler.
                this.Items = ((StoreService)sender).Result;
                this.IsDataLoaded = true;
            }
        }

        /// <summary>
        /// 分店列表與距離: the phone's position goes as millionths of a degree; without a position
        /// both values are empty and the stores come without distance.
        /// </summary>
        public void LoadData()
        {
            try
            {
                string latitude = string.Empty, longitude = string.Empty;
                GeoCoordinateWatcher watcher = new GeoCoordinateWatcher(GeoPositionAccuracy.Default);
                // TryStart blocks for up to one second while it waits for a fix. If none arrives,
                // Location reports IsUnknown and both values stay empty.
                watcher.TryStart(false, TimeSpan.FromSeconds(1));
                GeoCoordinate location = watcher.Position.Location;
                watcher.Stop();
                if (!location.IsUnknown)
                {
                    // For example, latitude 25.0339641 times 1,000,000 is 25033964.1, and
                    // Convert.ToInt64 rounds it to the nearest whole number, 25033964.
                    latitude = Convert.ToInt64(location.Latitude * 1000000).ToString();
                    longitude = Convert.ToInt64(location.Longitude * 1000000).ToString();
                }

                if (null == this._ServiceCaller)
                {
                    this._ServiceCaller = new WebServiceCaller<StoreService>(_Service);
                }
                this._ServiceCaller.Run(new string[] { latitude, longitude });
            }
            catch (Exception ex)
            {
                // The new exception carries the caught exception's message and its InnerException,
                // not the caught exception itself.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// 單一分店資料
        /// </summary>
        public void LoadSelectStoreInfo(string storeID)
        {
            try
            {
                if (null == this._StoreInfoServiceCaller)
                {
                    this._StoreInfoServiceCaller = new WebServiceCaller<StoreService>(_StoreInfoService);
                }
                this._StoreInfoServiceCaller.Run(new string[] { storeID });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
