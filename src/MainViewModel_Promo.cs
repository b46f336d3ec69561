/*
 * Holds the promotion items for a view. LoadData starts a request through a PromoService, and when
 * that service raises PropertyChanged for Result, Items is replaced with its collection and
 * IsDataLoaded is set. Because the Items setter raises PropertyChanged, a bound view picks up the
 * new collection.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using com.dalterix.V2.Utility;

namespace com.dalterix.V2
{
    public class MainViewModel_Promo : INotifyPropertyChanged
    {
        private WebServiceCaller<PromoService> _PromoServiceCaller;
        private PromoService _Service = new PromoService(new PromoServiceMethod.SelectMealPromotionByMobileType());

        /// <summary>
        /// A collection for ItemViewModelBase objects.
        /// </summary>
        private ObservableCollection<ItemViewModel_Promo> _Items;
        public ObservableCollection<ItemViewModel_Promo> Items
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

        /// <summary>
        /// Becomes true when the first result arrives; nothing in this class sets it back to false.
        /// </summary>
        public bool IsDataLoaded
        {
            get;
            private set;
        }

        public MainViewModel_Promo()
        {
            Items = new ObservableCollection<ItemViewModel_Promo>();
            _Service.PropertyChanged += new PropertyChangedEventHandler(service_PropertyChanged);
        }

        /// <summary>
        /// Items takes the service's collection by reference, so both refer to the same object
        /// afterwards.
        /// </summary>
        void service_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Result")
            {
                Items = _Service.Result;
                IsDataLoaded = true;
            }
        }

        /// <summary>
        /// Sends a single empty argument. The items arrive later through service_PropertyChanged,
        /// not as a return value, and exceptions are rethrown with the original message and inner
        /// exception.
        /// </summary>
        public void LoadData()
        {
            try
            {
                if(_PromoServiceCaller == null)
                {
                    _PromoServiceCaller = new WebServiceCaller<PromoService>(_Service);
                }
                _PromoServiceCaller.Run(new string[] { String.Empty });
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied first, so a subscriber removed between the null check and the call
        /// can't leave it null.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
