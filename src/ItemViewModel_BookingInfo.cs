/*
 * Holds one booking record as bindable string properties and builds such records from a dictionary
 * of raw text keyed by column names. AddToItemViewModel looks up every value through an
 * OrderInfoColumnName and assigns it through the property setters. Because of that, the
 * OrderDateTime reformatting and the RoomStyleName trimming already apply while a record is being
 * built. Each setter stores a value and raises PropertyChanged only when the text differs from
 * what is stored.
 */
namespace com.dalterix.V2 {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using com.dalterix.V2.Utility;
    
    
    /// <summary>
    /// Implements INotifyPropertyChanged itself, with its own event and raise helper. An instance
    /// serves both as a bound row and as the factory that AddToItemViewModel calls to make new
    /// rows.
    /// </summary>
    public class ItemViewModel_BookingInfo : ItemViewModelBase, INotifyPropertyChanged {
        
        /// <summary>
        /// All backing fields hold the text exactly as the setters leave it, and start as null.
        /// Numeric, flag and status values such as TotalConsumers or IsCancelFlag stay strings and
        /// are never parsed here.
        /// </summary>
        private string _MemberID;
        
        private string _MemberName;
        
        private string _OrderDateTime;
        
        private string _StoreName;
        
        private string _TotalConsumers;
        
        private string _CheckNo;
        
        private string _OrderKind;
        
        private string _ServiceName;
        
        private string _Memo2;
        
        private string _Memo3;
        
        private string _Memo4;
        
        private string _Memo5;
        
        private string _StoreID;
        
        private string _Telephone;
        
        private string _Status;
        
        private string _RoomClass;
        
        private string _OrderID;
        
        private string _RoomStyleName;
        
        private string _RoomTime;
        
        private string _CustomerKind;
        
        private string _IsCancelFlag;
        
        private string _ActivityID;
        
        public string MemberID {
            get {
                return this._MemberID;
            }
            set {
                // The != operator on strings compares contents ordinally, not references.
                // Assigning an equal but separate string raises no event, and null replacing null
                // is likewise skipped. Every plain setter below follows this same pattern.
                if (value != this._MemberID) {
                    this._MemberID = value;
                    this.NotifyPropertyChanged("MemberID");
                }
            }
        }
        
        public string MemberName {
            get {
                return this._MemberName;
            }
            set {
                if (value != this._MemberName) {
                    this._MemberName = value;
                    this.NotifyPropertyChanged("MemberName");
                }
            }
        }
        
        public string OrderDateTime {
            get {
                return this._OrderDateTime;
            }
            set {
                // Reformats any parseable date/time to minute precision, e.g. "2012/3/5 8:07:33
                // PM" becomes "2012-03-05 20:07". The seconds are dropped, so two inputs that
                // differ only in seconds store the same text and raise no change. A null or
                // unparseable value makes DateTime.Parse throw before the field is touched, and
                // the parse reads the server's text in the invariant culture, whatever the phone's.
                value = DateTime.Parse(value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm");
                // The comparison runs against the reformatted text, not the raw input. Inputs that
                // differ only in their original spelling, such as "2012/3/5 20:07" and "2012-03-05
                // 8:07 PM", compare equal here.
                if (value != this._OrderDateTime) {
                    this._OrderDateTime = value;
                    this.NotifyPropertyChanged("OrderDateTime");
                }
            }
        }
        
        public string StoreName {
            get {
                return this._StoreName;
            }
            set {
                if (value != this._StoreName) {
                    this._StoreName = value;
                    this.NotifyPropertyChanged("StoreName");
                }
            }
        }
        
        /// <summary>
        /// TotalConsumers is passed through untouched. An empty or non-numeric value is stored as
        /// is, and any arithmetic on it must parse it first.
        /// </summary>
        public string TotalConsumers {
            get {
                return this._TotalConsumers;
            }
            set {
                if (value != this._TotalConsumers) {
                    this._TotalConsumers = value;
                    this.NotifyPropertyChanged("TotalConsumers");
                }
            }
        }
        
        public string CheckNo {
            get {
                return this._CheckNo;
            }
            set {
                if (value != this._CheckNo) {
                    this._CheckNo = value;
                    this.NotifyPropertyChanged("CheckNo");
                }
            }
        }
        
        public string OrderKind {
            get {
                return this._OrderKind;
            }
            set {
                if (value != this._OrderKind) {
                    this._OrderKind = value;
                    this.NotifyPropertyChanged("OrderKind");
                }
            }
        }
        
        public string ServiceName {
            get {
                return this._ServiceName;
            }
            set {
                if (value != this._ServiceName) {
                    this._ServiceName = value;
                    this.NotifyPropertyChanged("ServiceName");
                }
            }
        }
        
        public string Memo2 {
            get {
                return this._Memo2;
            }
            set {
                if (value != this._Memo2) {
                    this._Memo2 = value;
                    this.NotifyPropertyChanged("Memo2");
                }
            }
        }
        
        public string Memo3 {
            get {
                return this._Memo3;
            }
            set {
                if (value != this._Memo3) {
                    this._Memo3 = value;
                    this.NotifyPropertyChanged("Memo3");
                }
            }
        }
        
        public string Memo4 {
            get {
                return this._Memo4;
            }
            set {
                if (value != this._Memo4) {
                    this._Memo4 = value;
                    this.NotifyPropertyChanged("Memo4");
                }
            }
        }
        
        public string Memo5 {
            get {
                return this._Memo5;
            }
            set {
                if (value != this._Memo5) {
                    this._Memo5 = value;
                    this.NotifyPropertyChanged("Memo5");
                }
            }
        }
        
        public string StoreID {
            get {
                return this._StoreID;
            }
            set {
                if (value != this._StoreID) {
                    this._StoreID = value;
                    this.NotifyPropertyChanged("StoreID");
                }
            }
        }
        
        public string Telephone {
            get {
                return this._Telephone;
            }
            set {
                if (value != this._Telephone) {
                    this._Telephone = value;
                    this.NotifyPropertyChanged("Telephone");
                }
            }
        }
        
        public string Status {
            get {
                return this._Status;
            }
            set {
                if (value != this._Status) {
                    this._Status = value;
                    this.NotifyPropertyChanged("Status");
                }
            }
        }
        
        public string RoomClass {
            get {
                return this._RoomClass;
            }
            set {
                if (value != this._RoomClass) {
                    this._RoomClass = value;
                    this.NotifyPropertyChanged("RoomClass");
                }
            }
        }
        
        public string OrderID {
            get {
                return this._OrderID;
            }
            set {
                if (value != this._OrderID) {
                    this._OrderID = value;
                    this.NotifyPropertyChanged("OrderID");
                }
            }
        }
        
        /// <summary>
        /// Unlike the plain properties, this setter rewrites its input before comparing and storing
        /// it.
        /// </summary>
        public string RoomStyleName {
            get {
                return this._RoomStyleName;
            }
            set {
                // Each Replace removes every occurrence of its substring, wherever it appears, not
                // only a prefix. The replacements run in sequence, so order matters: "超大包" loses
                // "大包" first and becomes "超", after which "超大" no longer matches. A null value
                // throws a NullReferenceException here, before the field changes.
                value = value.Replace("小包", string.Empty).Replace("中包", string.Empty).Replace("大包", string.Empty).Replace("超大", string.Empty);
                if (value != this._RoomStyleName) {
                    this._RoomStyleName = value;
                    this.NotifyPropertyChanged("RoomStyleName");
                }
            }
        }
        
        public string RoomTime {
            get {
                return this._RoomTime;
            }
            set {
                if (value != this._RoomTime) {
                    this._RoomTime = value;
                    this.NotifyPropertyChanged("RoomTime");
                }
            }
        }
        
        public string CustomerKind {
            get {
                return this._CustomerKind;
            }
            set {
                if (value != this._CustomerKind) {
                    this._CustomerKind = value;
                    this.NotifyPropertyChanged("CustomerKind");
                }
            }
        }
        
        /// <summary>
        /// Kept as raw text, so any test of whether an order is cancelled has to compare strings.
        /// </summary>
        public string IsCancelFlag {
            get {
                return this._IsCancelFlag;
            }
            set {
                if (value != this._IsCancelFlag) {
                    this._IsCancelFlag = value;
                    this.NotifyPropertyChanged("IsCancelFlag");
                }
            }
        }
        
        public string ActivityID {
            get {
                return this._ActivityID;
            }
            set {
                if (value != this._ActivityID) {
                    this._ActivityID = value;
                    this.NotifyPropertyChanged("ActivityID");
                }
            }
        }
        
        /// <summary>
        /// A freshly built instance has no subscribers yet. So the setter calls inside
        /// AddToItemViewModel fire no events, and only later changes on a bound instance notify the
        /// UI.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        private void NotifyPropertyChanged(string propertyName) {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation. Handlers run synchronously on the
            // thread that called the setter.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Ignores the state of the instance it is called on and returns a new, separate record.
        /// The cast uses "as", so a column object of any other type yields null, and the first
        /// lookup then throws a NullReferenceException. A column name missing from processResult
        /// throws KeyNotFoundException. No partial record is ever returned.
        /// </summary>
        public override ItemViewModelBase AddToItemViewModel(Dictionary<string, string> processResult, ColumnNameBase columnBase) {
            OrderInfoColumnName columnNames = columnBase as OrderInfoColumnName;
            // Properties are assigned in the listed order. A failure partway, for example an
            // unparseable OrderDateTime after MemberID and MemberName are set, throws and discards
            // the half-filled object. A null RoomStyleName value throws the same way.
            return new ItemViewModel_BookingInfo {
                MemberID = processResult[columnNames.MemberID],
                MemberName = processResult[columnNames.MemberName],
                OrderDateTime = processResult[columnNames.OrderDateTime],
                StoreName = processResult[columnNames.StoreName],
                TotalConsumers = processResult[columnNames.TotalConsumers],
                CheckNo = processResult[columnNames.CheckNo],
                OrderKind = processResult[columnNames.OrderKind],
                ServiceName = processResult[columnNames.ServiceName],
                Memo2 = processResult[columnNames.Memo2],
                Memo3 = processResult[columnNames.Memo3],
                Memo4 = processResult[columnNames.Memo4],
                Memo5 = processResult[columnNames.Memo5],
                StoreID = processResult[columnNames.StoreID],
                Telephone = processResult[columnNames.Telephone],
                Status = processResult[columnNames.Status],
                RoomClass = processResult[columnNames.RoomClass],
                OrderID = processResult[columnNames.OrderID],
                RoomStyleName = processResult[columnNames.RoomStyleName],
                RoomTime = processResult[columnNames.RoomTime],
                CustomerKind = processResult[columnNames.CustomerKind],
                IsCancelFlag = processResult[columnNames.IsCancelFlag],
                ActivityID = processResult[columnNames.ActivityID]
            };
        }
    }
}
