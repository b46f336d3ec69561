namespace com.dalterix.V2.SongsWebServices {
    using System.Runtime.Serialization;
    using System.Diagnostics;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfUsp_NewSongTopSelectResult", Namespace="http://tempuri.org/", ItemName="usp_NewSongTopSelectResult")]
    public class ArrayOfUsp_NewSongTopSelectResult : System.Collections.ObjectModel.ObservableCollection<usp_NewSongTopSelectResult> {
    }
}
