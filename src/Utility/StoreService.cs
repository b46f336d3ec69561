/*
 * Calls the store web service and turns its XML reply into bindable collections. Each constructor
 * takes one of three operation descriptors and passes its operation name, action, envelope and the
 * shared endpoint to WebServiceBase. ParsingData switches on that operation name, runs the reply
 * through XDocumentToItemViewModel with the matching column set, and assigns Result or
 * PictureResult, whose setters raise PropertyChanged for the view models listening.
 * StoreColumnName and ZNewBranchPicturesColumnName name the XML record element and the fields read
 * from it.
 */
using System;
using System.Windows;
using System.Security.Cryptography;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Linq.Expressions;
using System.ComponentModel;

namespace com.dalterix.V2.Utility
{
    public class StoreService : WebServiceBase, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members
        /// <summary>
        /// Shared by all three operations; only the descriptor passed to the constructor differs.
        /// </summary>
        private const string _ServiceUri = "http://ktvapi.example/StoreInfoService.asmx";

        /// <summary>
        /// Filled by both store-list operations; PictureResult is filled by the picture operation
        /// only.
        /// </summary>
        private ObservableCollection<ItemViewModel_Stores> _Result;
        public ObservableCollection<ItemViewModel_Stores> Result
        {
            get
            {
                return _Result;
            }
            set
            {
                // The setter raises the event on every assignment, even when the same collection
                // is set again.
                _Result = value;
                this.OnPropertyChanged("Result");
            }
        }

        private ObservableCollection<ItemViewModel_StorePicture> _PictureResult;
        public ObservableCollection<ItemViewModel_StorePicture> PictureResult
        {
            get
            {
                return _PictureResult;
            }
            set
            {
                _PictureResult = value;
                this.OnPropertyChanged("PictureResult");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion

        /// <summary>
        /// The descriptor type picks the overload and so the operation name ParsingData will later
        /// switch on.
        /// </summary>
        public StoreService(StoreServiceMethod.SelectDistance2PointByStore m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {}

        public StoreService(StoreServiceMethod.SelectStoreInfo m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {}

        public StoreService(StoreServiceMethod.SelectStorePic m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        { }

        /// <summary>
        /// When the request state reports ServiceResult, parsing is queued on the UI dispatcher
        /// with BeginInvoke so the collections are replaced on the UI thread; the try block does
        /// not cover the queued call, which runs later.
        /// </summary>
        private void myRequestState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "ServiceResult")
                {
                    Dispatcher uiDispatcher = System.Windows.Deployment.Current.Dispatcher;
                    uiDispatcher.BeginInvoke(new ParsingDataDelegate(ParsingData));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        private delegate void ParsingDataDelegate();
        public override void ParsingData()
        {
            try
            {
                // An operation name matching no case assigns nothing and raises no event.
                switch (_OP)
                {
                    // The distance and store-info operations parse identically into
                    // ItemViewModel_Stores and both land in Result.
                    case "SelectDistance2PointByStore":
                        {
                            XDocumentToItemViewModel<StoreColumnName, ItemViewModel_Stores> dataProcess =
                                new XDocumentToItemViewModel<StoreColumnName, ItemViewModel_Stores>(new StoreColumnName(), new ItemViewModel_Stores());
                            ObservableCollection<ItemViewModel_Stores> result = new ObservableCollection<ItemViewModel_Stores>();

                            // Rows are copied into a new collection first, so Result is assigned
                            // once and raises a single notification rather than one per row.
                            foreach (ItemViewModel_Stores m in dataProcess.Process(_RequestState.ServiceResult))
                            {
                                result.Add(m);
                            }
                            Result = result;
                        }
                        break;
                    case "SelectStoreInfo":
                        {
                            XDocumentToItemViewModel<StoreColumnName, ItemViewModel_Stores> dataProcess =
                                new XDocumentToItemViewModel<StoreColumnName, ItemViewModel_Stores>(new StoreColumnName(), new ItemViewModel_Stores());
                            ObservableCollection<ItemViewModel_Stores> result = new ObservableCollection<ItemViewModel_Stores>();

                            foreach (ItemViewModel_Stores m in dataProcess.Process(_RequestState.ServiceResult))
                                result.Add(m);

                            Result = result;
                            break;
                        }
                    case "SelectStorePic":
                        {
                            // Uses the picture column set, whose record element is
                            // ZNewBranchPictures.
                            XDocumentToItemViewModel<ZNewBranchPicturesColumnName, ItemViewModel_StorePicture> dataProcess =
                                new XDocumentToItemViewModel<ZNewBranchPicturesColumnName, ItemViewModel_StorePicture>(new ZNewBranchPicturesColumnName(), new ItemViewModel_StorePicture());
                            ObservableCollection<ItemViewModel_StorePicture> result = new ObservableCollection<ItemViewModel_StorePicture>();

                            foreach (ItemViewModel_StorePicture m in dataProcess.Process(_RequestState.ServiceResult))
                                result.Add(m);

                            PictureResult = result;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception with the caught message and inner exception.
                throw new Exception(ex.Message,ex.InnerException);
            }
        }
    }

    public class StoreColumnName : ColumnNameBase
    {
        /// <summary>
        /// Passes StoreID and StoreName plus the fourteen column names to ColumnNameBase; the
        /// public fields below give AddToItemViewModel its dictionary keys, which equal the XML
        /// element names.
        /// </summary>
        public StoreColumnName()
            : base("StoreID", "StoreName",
            new string[] { 
                "StoreID", "StoreName","StoreAddress","Telephone" , "Latitude", "Longitude", "AreaID", "AreaName",
                "BusinessHours", "BookingTel", "MainPic", "MiddlePic", "Distance", "StoreAreaID"
            })
        {

        }

        public string StoreID = "StoreID";
        public string StoreName = "StoreName";
        public string StoreAddress = "StoreAddress";
        public string Telephone = "Telephone";
        public string Latitude = "Latitude";
        public string Longitude = "Longitude";
        public string AreaID = "AreaID";
        public string AreaName = "AreaName";
        public string BusinessHours = "BusinessHours";
        public string BookingTel = "BookingTel";
        public string MainPic = "MainPic";
        public string MiddlePic = "MiddlePic";
        public string Distance = "Distance";
        public string StoreAreaID = "StoreAreaID";

        /// <summary>
        /// XDocumentToDictionary matches record elements by this local name, so it must equal the
        /// record element name in the reply.
        /// </summary>
        public override string ToString()
        {
            return "StoreInfo";
        }
    }

    public class ZNewBranchPicturesColumnName : ColumnNameBase
    {
        /// <summary>
        /// Column set for store pictures, listing nine fields.
        /// </summary>
        public ZNewBranchPicturesColumnName()
            : base("StoreID", "StoreName",
            new string[] { 
                "StoreID", "StoreName", "PictureName", "PictureID", "RoomKindID", 
                             "RoomKindName","Ptext", "StoreAreaID", "StoreAreaName" })
        {

        }

        public string StoreID = "StoreID";
        public string StoreName = "StoreName";
        public string PictureName = "PictureName";
        public string PictureID = "PictureID";
        public string RoomKindID = "RoomKindID";
        public string RoomKindName = "RoomKindName";
        public string Ptext = "Ptext";
        public string StoreAreaID = "StoreAreaID";
        public string StoreAreaName = "StoreAreaName";

        public override string ToString()
        {
            // Local name of each picture record element in the reply.
            return "ZNewBranchPictures";
        }
    }
}
