namespace com.dalterix.V2.SongsWebServices {
    using System.Runtime.Serialization;
    using System.Diagnostics;
    
    
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfUsp_SearchSongsResult", Namespace="http://tempuri.org/", ItemName="usp_SearchSongsResult")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ArrayOfUsp_SearchSongsResult : System.Collections.ObjectModel.ObservableCollection<usp_SearchSongsResult> {
    }
}
