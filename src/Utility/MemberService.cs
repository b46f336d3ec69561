/*
 * Fetches member data through a SOAP call and publishes it as a string dictionary. The constructor
 * passes the chosen method's operation, action and envelope, plus the fixed service address, to
 * WebServiceBase. When the base class later calls ParsingData, the XML result is converted and
 * assigned to Result, whose setter raises PropertyChanged for listeners. ColumnNameBase holds an
 * ID column name, a name column name and a column list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using com.dalterix.V2.Member;
using System.Windows;

namespace com.dalterix.V2.Utility
{
    /// <summary>
    /// 會員服務
    /// </summary>
    public class MemberService : WebServiceBase, INotifyPropertyChanged
    {
        /// <summary>
        /// One endpoint shared by every instance.
        /// </summary>
        private const string _ServiceUri = "http://ktvapi.example/MemberService.asmx";
        public event PropertyChangedEventHandler PropertyChanged;

        private Dictionary<string, string> _Result;
        /// <summary>
        /// 會員資料(Dictionary<string, string>)
        /// </summary>
        public Dictionary<string, string> Result
        {
            get { return _Result; }
            // The event is raised on every set, even when the same dictionary is assigned again.
            set
            {
                _Result = value;
                this.OnPropertyChanged("Result");
            }
        }

        protected void OnPropertyChanged(string name)//name是屬性名稱
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// 建構子
        /// </summary>
        /// <param name="m">查詢會員資料的方法</param>
        public MemberService(MemberServiceMethod.SelectMemberInfo m)
            : base(m.OP,m.Action, _ServiceUri,m.SoapEnvelope)
        {
        }

        public override void ParsingData()
        {
            try
            {
                // Only the SelectMemberInfo operation is parsed; any other op leaves Result
                // unchanged and raises nothing.
                switch (_OP)
                {
                    case "SelectMemberInfo":
                        XDocumentToDictionary<MemberColumnName> xDToDict = new XDocumentToDictionary<MemberColumnName>(new MemberColumnName());
                        Result = xDToDict.Process(_RequestState.ServiceResult);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception with the same message and inner exception; the
                // caught exception's own type and stack trace are not carried.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }

    /// <summary>
    /// 欄位名稱基底物件
    /// </summary>
    public class ColumnNameBase
    {
        public string IDColumn;
        public string NameColumn;

        public string[] Columns { get; set; }

        public ColumnNameBase(string id_Column, string name_Column, string[] _columns)
        {
            IDColumn = id_Column ;
            NameColumn = name_Column;
            Columns = _columns;
        }
    }
}
