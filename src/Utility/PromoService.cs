/*
 * Calls the promotion web service and turns its XML reply into a collection of promotion items.
 * The constructor hands WebServiceBase the method's operation name, SOAP action and envelope,
 * together with the service address. ParsingData switches on _OP, converts
 * _RequestState.ServiceResult through XDocumentToItemViewModel and assigns Result. The Result
 * setter raises PropertyChanged for listeners such as MainViewModel_Promo.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;

namespace com.dalterix.V2.Utility
{
    public class PromoService : WebServiceBase, INotifyPropertyChanged
    {
        private const string _ServiceUri = "http://api.example/PromoEventService.asmx";
        private ObservableCollection<ItemViewModel_Promo> _Result;

        public ObservableCollection<ItemViewModel_Promo> Result
        {
            get
            {
                return _Result;
            }
            set
            {
                _Result = value;
                OnPropertyChanged("Result");
            }
        }

        /// <summary>
        /// Accepts only the SelectMealPromotionByMobileType description, so this service is bound
        /// to that one operation.
        /// </summary>
        public PromoService(PromoServiceMethod.SelectMealPromotionByMobileType PromoService_SelectMealPromotionByMobileType)
            : base(PromoService_SelectMealPromotionByMobileType.OP, PromoService_SelectMealPromotionByMobileType.Action, _ServiceUri, PromoService_SelectMealPromotionByMobileType.SoapEnvelope)
        {
        }
        private void myRequestState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "ServiceResult")
                {
                    Dispatcher dis = Deployment.Current.Dispatcher;
                    dis.BeginInvoke(new ParsingDataDelegate(ParsingData));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// Only the SelectMealPromotionByMobileType operation is handled; any other _OP leaves
        /// Result unchanged. The items are first gathered into a new collection and Result is
        /// assigned once, so listeners see a single change rather than one per item.
        /// </summary>
        public override void ParsingData()
        {
            try
            {
                switch (_OP)
                {
                    case "SelectMealPromotionByMobileType":
                        var dataProcess = new XDocumentToItemViewModel<MealPromotionColumnName, ItemViewModel_Promo>(new MealPromotionColumnName(), new ItemViewModel_Promo());
                        var result = new System.Collections.ObjectModel.ObservableCollection<ItemViewModel_Promo>();
                        foreach (ItemViewModel_Promo item in dataProcess.Process(_RequestState.ServiceResult))
                            result.Add(item);
                        Result = result;
                        break;

                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }

        }
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied before the call, so an unsubscribe between the null check and the
        /// call can't leave it null.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region deleget
        private delegate void ParsingDataDelegate();
        #endregion
    }
}
