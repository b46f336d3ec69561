namespace com.dalterix.V2.SongsWebServices {
    using System.Runtime.Serialization;
    using System.Diagnostics;
    
    
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfUsp_SongKindsSelectResult", Namespace="http://tempuri.org/", ItemName="usp_SongKindsSelectResult")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ArrayOfUsp_SongKindsSelectResult : System.Collections.ObjectModel.ObservableCollection<usp_SongKindsSelectResult> {
    }
}
