namespace com.dalterix.V2.SongsWebServices {
    using System.Runtime.Serialization;
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="usp_SongKindsSelectResult", Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class usp_SongKindsSelectResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private char SongTypeIDField;
        
        private string SongKindIDField;
        
        private string KindNameField;
        
        private string KindBriefField;
        
        private string IconImagePathField;
        
        private string DescriptionField;
        
        private bool OnlineField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public char SongTypeID {
            get {
                return this.SongTypeIDField;
            }
            set {
                if ((this.SongTypeIDField.Equals(value) != true)) {
                    this.SongTypeIDField = value;
                    this.RaisePropertyChanged("SongTypeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string SongKindID {
            get {
                return this.SongKindIDField;
            }
            set {
                if ((object.ReferenceEquals(this.SongKindIDField, value) != true)) {
                    this.SongKindIDField = value;
                    this.RaisePropertyChanged("SongKindID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string KindName {
            get {
                return this.KindNameField;
            }
            set {
                if ((object.ReferenceEquals(this.KindNameField, value) != true)) {
                    this.KindNameField = value;
                    this.RaisePropertyChanged("KindName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string KindBrief {
            get {
                return this.KindBriefField;
            }
            set {
                if ((object.ReferenceEquals(this.KindBriefField, value) != true)) {
                    this.KindBriefField = value;
                    this.RaisePropertyChanged("KindBrief");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string IconImagePath {
            get {
                return this.IconImagePathField;
            }
            set {
                if ((object.ReferenceEquals(this.IconImagePathField, value) != true)) {
                    this.IconImagePathField = value;
                    this.RaisePropertyChanged("IconImagePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public bool Online {
            get {
                return this.OnlineField;
            }
            set {
                if ((this.OnlineField.Equals(value) != true)) {
                    this.OnlineField = value;
                    this.RaisePropertyChanged("Online");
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
