/*
 * Holds what one SOAP call needs, namely its operation name, action, address and envelope, plus a
 * RequestState that carries the reply. The constructor subscribes to that RequestState. When its
 * ServiceResult changes, ParsingData is queued on the UI dispatcher, and subclasses such as
 * MemberService override ParsingData to read _RequestState.ServiceResult.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Browser;
using Microsoft.Phone.Controls;

namespace com.dalterix.V2.Utility
{
    /// <summary>
    /// WebService基底物件
    /// </summary>
    public class WebServiceBase
    {

        /// <summary>
        /// WebService方法名稱(ex:selectSongKind)
        /// </summary>
        public string _OP { get; set; }
        /// <summary>
        /// WebService action
        /// </summary>
        public string _Action { get; set; }
        /// <summary>
        /// WebService網址
        /// </summary>
        public string _URI { get; set; }
        /// <summary>
        /// 要求內容
        /// </summary>
        public string _SoapEnvelope { get; private set; }
        /// <summary>
        /// 格式化XML字串
        /// </summary>
        public string _SoapEnvelopeFormated { get; set; }


        /// <summary>
        /// 要求狀態
        /// </summary>
        public RequestState _RequestState = new RequestState();

        /// <summary>
        /// 建構子
        /// </summary>
        /// <param name="op">方法名稱</param>
        /// <param name="action">uri網址/方法名稱</param>
        /// <param name="uri">wsdl網址</param>
        /// <param name="soapEnvelope">我要拿什麼</param>
        public WebServiceBase(string op, string action, string uri, string soapEnvelope)
        {
            _OP = op;
            _Action = action;
            _URI = uri;
            _SoapEnvelope = soapEnvelope;
            // Subscribed at construction, so each instance reacts to its own RequestState from the
            // start.
            _RequestState.PropertyChanged += new PropertyChangedEventHandler(myRequestState_PropertyChanged);
        }

        private void myRequestState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Changes to any other RequestState property are ignored.
                if (e.PropertyName == "ServiceResult")
                {
                    Dispatcher dispatcher = Deployment.Current.Dispatcher;
                    // BeginInvoke queues ParsingData on the UI thread and returns at once. Parsing
                    // therefore runs after this handler ends, and exceptions from it are raised on
                    // the dispatcher, not caught here.
                    dispatcher.BeginInvoke(new ParsingDataDelegate(ParsingData));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// 解析WebService回傳資料
        /// </summary>
        public virtual void ParsingData()
        {

        }

        /// <summary>
        /// Matches ParsingData's signature, so BeginInvoke can call it.
        /// </summary>
        private delegate void ParsingDataDelegate();
    }
}
