namespace com.dalterix.V2.SongsWebServices {
    using System.Runtime.Serialization;
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="usp_SelectMySongBookResult", Namespace="http://tempuri.org/")]
    public class usp_SelectMySongBookResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int LanguTypeField;
        
        private string LanguNameField;
        
        private string SongIDField;
        
        private string SongNameField;
        
        private string SingerNameField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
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
