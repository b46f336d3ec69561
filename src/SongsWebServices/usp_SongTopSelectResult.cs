namespace com.dalterix.V2.SongsWebServices {
    using System.Runtime.Serialization;
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="usp_SongTopSelectResult", Namespace="http://tempuri.org/")]
    public class usp_SongTopSelectResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string BusinessGroupField;
        
        private int LanguTypeField;
        
        private string LanguNameField;
        
        private int WeekNoField;
        
        private string BeginDateField;
        
        private string EndDateField;
        
        private System.Nullable<int> OnWeekField;
        
        private System.Nullable<short> PreviouNumField;
        
        private System.Nullable<short> ThisNumField;
        
        private string SongIDField;
        
        private string SongNameField;
        
        private string SingerNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string BusinessGroup {
            get {
                return this.BusinessGroupField;
            }
            set {
                if ((object.ReferenceEquals(this.BusinessGroupField, value) != true)) {
                    this.BusinessGroupField = value;
                    this.RaisePropertyChanged("BusinessGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int LanguType {
            get {
                return this.LanguTypeField;
            }
            set {
                if ((this.LanguTypeField.Equals(value) != true)) {
                    this.LanguTypeField = value;
                    this.RaisePropertyChanged("LanguType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string LanguName {
            get {
                return this.LanguNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguNameField, value) != true)) {
                    this.LanguNameField = value;
                    this.RaisePropertyChanged("LanguName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public int WeekNo {
            get {
                return this.WeekNoField;
            }
            set {
                if ((this.WeekNoField.Equals(value) != true)) {
                    this.WeekNoField = value;
                    this.RaisePropertyChanged("WeekNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string BeginDate {
            get {
                return this.BeginDateField;
            }
            set {
                if ((object.ReferenceEquals(this.BeginDateField, value) != true)) {
                    this.BeginDateField = value;
                    this.RaisePropertyChanged("BeginDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string EndDate {
            get {
                return this.EndDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EndDateField, value) != true)) {
                    this.EndDateField = value;
                    this.RaisePropertyChanged("EndDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.Nullable<int> OnWeek {
            get {
                return this.OnWeekField;
            }
            set {
                if ((this.OnWeekField.Equals(value) != true)) {
                    this.OnWeekField = value;
                    this.RaisePropertyChanged("OnWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.Nullable<short> PreviouNum {
            get {
                return this.PreviouNumField;
            }
            set {
                if ((this.PreviouNumField.Equals(value) != true)) {
                    this.PreviouNumField = value;
                    this.RaisePropertyChanged("PreviouNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Nullable<short> ThisNum {
            get {
                return this.ThisNumField;
            }
            set {
                if ((this.ThisNumField.Equals(value) != true)) {
                    this.ThisNumField = value;
                    this.RaisePropertyChanged("ThisNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string SongID {
            get {
                return this.SongIDField;
            }
            set {
                if ((object.ReferenceEquals(this.SongIDField, value) != true)) {
                    this.SongIDField = value;
                    this.RaisePropertyChanged("SongID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string SongName {
            get {
                return this.SongNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SongNameField, value) != true)) {
                    this.SongNameField = value;
                    this.RaisePropertyChanged("SongName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string SingerName {
            get {
                return this.SingerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SingerNameField, value) != true)) {
                    this.SingerNameField = value;
                    this.RaisePropertyChanged("SingerName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
