namespace com.dalterix.V2.SongsWebServices {
    using System.Runtime.Serialization;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfUsp_SongTopSelectResult", Namespace="http://tempuri.org/", ItemName="usp_SongTopSelectResult")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ArrayOfUsp_SongTopSelectResult : System.Collections.ObjectModel.ObservableCollection<usp_SongTopSelectResult> {
    }
}
