/*
 * Represents one store as bindable strings and builds new instances from a parsed row. Each
 * property setter stores the value and raises PropertyChanged only when the value differs, so
 * repeated assignments stay silent. AddToItemViewModel reads every field from a dictionary keyed
 * by the column names of a StoreColumnName, turns the distance into text with a unit suffix, and
 * returns a new object rather than filling the one it is called on.
 */
using System.ComponentModel;
using System.Collections.Generic;
using com.dalterix.V2.Utility;

namespace com.dalterix.V2
{
    public class ItemViewModel_Stores : ItemViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Every field is a string, coordinates and distance included, because values are taken
        /// from the dictionary as text.
        /// </summary>
        private string _StoreID;
        private string _StoreName;
        private string _StoreAddress;
        private string _Telephone;
        private string _Latitude;
        private string _Longitude;
        private string _AreaID;
        private string _AreaName;
        private string _BusinessHours;
        private string _BookingTel;
        private string _MainPic;
        private string _MiddlePic;
        /// <summary>
        /// Once set through AddToItemViewModel this holds display text with a unit suffix, not a
        /// number.
        /// </summary>
        private string _Distance;
        private string _StoreAreaID;

        public string StoreID
        {
            get
            {
                return _StoreID;
            }
            set
            {
                // Setting the same value again, null included, changes nothing and raises no
                // event.
                if (value != _StoreID)
                {
                    _StoreID = value;
                    NotifyPropertyChanged("StoreID");
                }
            }
        }

        public string StoreName
        {
            get
            {
                return _StoreName;
            }
            set
            {
                if (value != _StoreName)
                {
                    _StoreName = value;
                    NotifyPropertyChanged("StoreName");
                }
            }
        }

        public string StoreAddress
        {
            get
            {
                return _StoreAddress;
            }
            set
            {
                if (value != _StoreAddress)
                {
                    _StoreAddress = value;
                    NotifyPropertyChanged("StoreAddress");
                }
            }
        }

        public string Telephone
        {
            get
            {
                return _Telephone;
            }
            set
            {
                // From here on the setters compare against the property getter, which returns the
                // same backing field, so the check behaves like the ones above.
                if (value != Telephone)
                {
                    _Telephone = value;
                    NotifyPropertyChanged("Telephone");
                }
            }
        }

        public string Latitude
        {
            get
            {
                return _Latitude;
            }
            set
            {
                if (value != Latitude)
                {
                    _Latitude = value;
                    NotifyPropertyChanged("Latitude");
                }
            }
        }

        public string Longitude
        {
            get
            {
                return _Longitude;
            }
            set
            {
                if (value != Longitude)
                {
                    _Longitude = value;
                    NotifyPropertyChanged("Longitude");
                }
            }
        }

        public string AreaID
        {
            get
            {
                return _AreaID;
            }
            set
            {
                if (value != AreaID)
                {
                    _AreaID = value;
                    NotifyPropertyChanged("AreaID");
                }
            }
        }

        public string AreaName
        {
            get
            {
                return _AreaName;
            }
            set
            {
                if (value != AreaName)
                {
                    _AreaName = value;
                    NotifyPropertyChanged("AreaName");
                }
            }
        }

        public string BusinessHours
        {
            get
            {
                return _BusinessHours;
            }
            set
            {
                if (value != BusinessHours)
                {
                    _BusinessHours = value;
                    NotifyPropertyChanged("BusinessHours");
                }
            }
        }

        public string BookingTel
        {
            get
            {
                return _BookingTel;
            }
            set
            {
                if (value != BookingTel)
                {
                    _BookingTel = value;
                    NotifyPropertyChanged("BookingTel");
                }
            }
        }

        public string MainPic
        {
            get
            {
                return _MainPic;
            }
            set
            {
                if (value != MainPic)
                {
                    _MainPic = value;
                    NotifyPropertyChanged("MainPic");
                }
            }
        }

        public string MiddlePic
        {
            get
            {
                return _MiddlePic;
            }
            set
            {
                if (value != MiddlePic)
                {
                    _MiddlePic = value;
                    NotifyPropertyChanged("MiddlePic");
                }
            }
        }

        public string Distance
        {
            get
            {
                return _Distance;
            }
            set
            {
                if (value != Distance)
                {
                    _Distance = value;
                    NotifyPropertyChanged("Distance");
                }
            }
        }

        public string StoreAreaID
        {
            get
            {
                return _StoreAreaID;
            }
            set
            {
                if (value != StoreAreaID)
                {
                    _StoreAreaID = value;
                    NotifyPropertyChanged("StoreAreaID");
                }
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised with the property name after each effective change; the object initializer in
        /// AddToItemViewModel sets properties before anyone can subscribe, so those calls reach no
        /// handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        // Used to notify the page that a data property in the view model has changed
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, and this check keeps the call from throwing.
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Add To Item ViewModel
        public override ItemViewModelBase AddToItemViewModel(Dictionary<string, string> processResult, ColumnNameBase columnBase)
        {
            // The as cast yields null for any column set that is not a StoreColumnName, and the
            // first lookup below then throws a NullReferenceException.
            StoreColumnName columnName = columnBase as StoreColumnName;
            ItemViewModelBase itemResult = new ItemViewModel_Stores()
            {
                StoreID = processResult[columnName.StoreID]
                ,StoreName =processResult[columnName.StoreName]
                , StoreAddress = processResult[columnName.StoreAddress]
                , Telephone = processResult[columnName.Telephone]
                ,  Latitude = processResult[columnName.Latitude]
                , Longitude = processResult[columnName.Longitude]
                , AreaID = processResult[columnName.AreaID]
                ,  AreaName = processResult[columnName.AreaName]
                ,  BusinessHours = processResult[columnName.BusinessHours]
                ,  BookingTel = processResult[columnName.BookingTel]
                ,  MainPic = processResult[columnName.MainPic]
                ,  MiddlePic = processResult[columnName.MiddlePic]
                ,  Distance =
                        (processResult[columnName.Distance] == string.Empty) ?
                        ("") : (System.Convert.ToDouble(processResult[columnName.Distance]) > 1000 ? System.Convert.ToString( System.Convert.ToDouble(processResult[columnName.Distance]) / 1000)  : processResult[columnName.Distance]) + (System.Convert.ToDouble(processResult[columnName.Distance]) > 1000 ? "公里" : "公尺")
                    ,  StoreAreaID = processResult[columnName.StoreAreaID]
            };

            // The new object is returned as the base type; this instance is left unchanged.
            return itemResult;
        }
        #endregion
    }
}
