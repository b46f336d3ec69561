namespace com.dalterix.V2.Utility
{
    /// <summary>
    /// The StoreInfoService operations, one class each, for StoreService's constructors.
    /// </summary>
    public class StoreServiceMethod
    {
        /// <summary>
        /// Latitude and longitude in millionths of a degree; both empty when the phone has no position.
        /// </summary>
        public class SelectDistance2PointByStore : ServiceMethod
        {
            public SelectDistance2PointByStore() : base(WebServiceOP.svcStore.SelectDistance2PointByStore, "latitude", "longitude") { }
        }

        public class SelectStoreInfo : ServiceMethod
        {
            public SelectStoreInfo() : base(WebServiceOP.svcStore.SelectStoreInfo, "storeID") { }
        }

        public class SelectStorePic : ServiceMethod
        {
            public SelectStorePic() : base(WebServiceOP.svcStore.SelectStorePic, "storeID", "roomKindID", "pictureID") { }
        }
    }
}
