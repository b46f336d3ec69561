/*
 * Names each booking operation and the order of its request arguments, for building a
 * BookingService. ServiceMethod turns the names into envelope elements numbered from {1} in the
 * order given here, so the values filled in later must follow the same order.
 */
namespace com.dalterix.V2.Utility.BookingServiceMethod
{
    // The BookingService operations, one class each, for BookingService's constructor.

    public class GetBookingDateRang : ServiceMethod
    {
        /// <summary>
        /// Produces the envelope body
        /// &lt;startDate&gt;{1}&lt;/startDate&gt;&lt;days&gt;{2}&lt;/days&gt;, so the start date is
        /// the first value and the day count the second.
        /// </summary>
        public GetBookingDateRang() : base(WebServiceOP.svcBooking.GetBookingDateRang, "startDate", "days") { }
    }

    public class StoreUsedRoomStyleGroupByWeb : ServiceMethod
    {
        public StoreUsedRoomStyleGroupByWeb() : base(WebServiceOP.svcBooking.StoreUsedRoomStyleGroupByWeb, "storeID") { }
    }

    public class RoomMinMaxPeopleByStoreRoomType : ServiceMethod
    {
        public RoomMinMaxPeopleByStoreRoomType() : base(WebServiceOP.svcBooking.RoomMinMaxPeopleByStoreRoomType, "storeID", "roomStyleID") { }
    }

    public class MobileOrder : ServiceMethod
    {
        /// <summary>
        /// Ten arguments, numbered {1} for orderType through {10} for clientIP; peopleCount is {7}
        /// and roomStyleID is {8}.
        /// </summary>
        public MobileOrder()
            : base(WebServiceOP.svcBooking.MobileOrder, "orderType", "customerID", "customerName", "phone", "storeID",
                   "bookingTime", "peopleCount", "roomStyleID", "sex", "clientIP") { }
    }

    public class MobileOrderSpecialActivity : ServiceMethod
    {
        public MobileOrderSpecialActivity()
            : base(WebServiceOP.svcBooking.MobileOrderSpecialActivity, "orderID", "memberID", "storeID", "bookingDateTime", "birthDay", "memberLevel") { }
    }

    public class MobileOrderModify : ServiceMethod
    {
        public MobileOrderModify() : base(WebServiceOP.svcBooking.MobileOrderModify, "orderID", "customerName", "sex", "phone", "contactName") { }
    }

    public class SelectOrderInfo : ServiceMethod
    {
        public SelectOrderInfo() : base(WebServiceOP.svcBooking.SelectOrderInfo, "memberID", "orderID", "checkNo", "startDate", "endDate") { }
    }

    public class CancelOrderInfo : ServiceMethod
    {
        public CancelOrderInfo() : base(WebServiceOP.svcBooking.CancelOrderInfo, "memberID", "orderDateTime", "checkNo", "storeID", "orderID") { }
    }
}
