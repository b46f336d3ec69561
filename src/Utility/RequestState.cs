using System.ComponentModel;
using System.Xml.Linq;

namespace com.dalterix.V2.Utility
{
    /// <summary>
    /// 要求狀態: holds the parsed reply of one web service call and raises "ServiceResult" when it
    /// arrives, which WebServiceBase answers by queuing ParsingData.
    /// </summary>
    public class RequestState : INotifyPropertyChanged
    {
        private XDocument _ServiceResult;

        /// <summary>
        /// 回傳資料
        /// </summary>
        public XDocument ServiceResult
        {
            get { return _ServiceResult; }
            set
            {
                _ServiceResult = value;
                OnPropertyChanged("ServiceResult");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
