/*
 * Holds the picture list for one store. The constructor creates a StoreService for the
 * SelectStorePic operation and subscribes to it; LoadData sends the store ID through a lazily
 * created WebServiceCaller, and when the service sets PictureResult the handler copies that
 * collection into PictureItems and marks the data loaded.
 */
using com.dalterix.V2.Utility;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace com.dalterix.V2
{
    public class MainViewModel_StorePicture : INotifyPropertyChanged
    {
        private StoreService _Service;
        private WebServiceCaller<StoreService> _ServiceCaller;        

        #region Data Pool/Items
        public bool IsDataLoaded
        {
            get;
            private set;
        }

        private ObservableCollection<ItemViewModel_StorePicture> _PictureItems;
        public ObservableCollection<ItemViewModel_StorePicture> PictureItems
        {
             get
             {
                 return _PictureItems;
             }
             set
             {
                 _PictureItems = value;
                 NotifyPropertyChanged("PictureItems");
             }
        }
        #endregion

        public MainViewModel_StorePicture()
        {
            this.PictureItems = new ObservableCollection<ItemViewModel_StorePicture>();
            if (null == this._Service)
            {
                this._Service = new StoreService(new StoreServiceMethod.SelectStorePic());
            }
            _Service.PropertyChanged += new PropertyChangedEventHandler(service_PropertyChanged);
        }

        void service_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Matches the name raised by the StoreService.PictureResult setter, which ParsingData
            // assigns in its SelectStorePic case.
            if (e.PropertyName == "PictureResult")
            {
                this.PictureItems = _Service.PictureResult;
                this.IsDataLoaded = true;
            }
        }

        public void LoadData(string storeID)
        {
            try
            {
                    // The store ID is sent with two fixed "0" values as the three request
                    // parameters.
                    string[] selectParms = { storeID, "0", "0"};
                    
                    // The caller is built once and reused for later loads.
                    if (null == this._ServiceCaller)
                    {
                        this._ServiceCaller = new WebServiceCaller<StoreService>(_Service);
                    }

                    this._ServiceCaller.Run(selectParms);
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception carrying the caught message and the caught
                // exception's inner exception, so callers see neither the original type nor its
                // stack.
                throw new Exception(ex.Message, ex.InnerException);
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
