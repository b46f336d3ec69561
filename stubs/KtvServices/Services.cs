// Stands in for the chain's web services (MemberService, StoreInfoService, songservice,
// BookingService, SongsLinqServices at ktvapi.example; PromoEventService at api.example), reached
// by the app through http_proxy. This file holds the operations; every answer is computed from
// data.json and the in-memory state.
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using static KtvServices.Soap;

namespace KtvServices;

public sealed class Services
{
    const string Wcf = "SongsLinqServices.asmx", Stamp = "yyyy/M/d HH:mm:ss", Day = "yyyy/MM/dd";
    const StringComparison Nocase = StringComparison.OrdinalIgnoreCase;
    static readonly string[] Dates = ["yyyy-MM-dd", "yyyy/M/d"], Times = ["yyyy-MM-dd H:m", "yyyy-MM-dd H:m:s", "yyyy/M/d H:m"];
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    readonly KtvData d;
    readonly State s;
    readonly Dictionary<string, Func<Call, object>> ops = new(StringComparer.OrdinalIgnoreCase);

    public Services(KtvData data, State state)
    {
        d = data;
        s = state;
        const string Mem = "MemberService.asmx/", Sto = "StoreInfoService.asmx/", Song = "songservice.asmx/",
            Book = "BookingService.asmx/", W = Wcf + "/";
        ops[Mem + "SelectMemberInfo"] = SelectMemberInfo;
        ops[Sto + "SelectDistance2PointByStore"] = c => Stores(c["latitude"], c["longitude"], null);
        ops[Sto + "SelectStoreInfo"] = c => Stores("", "", c["storeID"]);
        ops[Sto + "SelectStorePic"] = SelectStorePic;
        ops["PromoEventService.asmx/SelectMealPromotionByMobileType"] = SelectPromotions;
        ops[Song + "SelectSongKind"] = c => Kinds(c).Select(k => Row("SongKinds", ["SongTypeID", k.Type, .. KindColumns(k)]));
        ops[Song + "SelectNewSongsForMango"] = c => ChartRows("Songs", "N", c);
        ops[Song + "SelectTopNewSongsForMango"] = c => ChartRows("NewSongTop", "T", c);
        ops[Song + "SelectTopRadioSongsForMango"] = c => ChartRows("SongTop", "O", c);
        ops[Song + "SelectSongWordAmtGroup"] = _ => d.Songs.Select(x => WordCount(x.Name)).Distinct().Order()
            .Select(n => Row("SongWordAmtType", "WordAmtValue", n, "WordAmtName", $"{n}字"));
        ops[Song + "GetMySongBook"] = c => SongBook(c).Select(x => SongRow("MySongBook", x, "", "SongNo"));
        ops[Song + "InsertMySongBook"] = c => InsertSongBook(c);
        ops[Song + "DeleteMySongBook"] = c => DeleteSongBook(c);
        ops[Song + "SearchSongs"] = c => Search(c).Select(x => SongRow("SearchSongs", x, ""));
        ops[Song + "LoginKeysSelect"] = LoginKeys;
        ops[Song + "RoomOrderSong"] = c => OrderSong(c);
        ops[Book + "GetBookingDateRang"] = BookingDates;
        ops[Book + "StoreUsedRoomStyleGroupByWeb"] = c => Styles(c["storeID"])
            .Select(x => Row("RoomStyle", "RoomStyleID", x.Id, "RoomStyleName", x.Name));
        ops[Book + "RoomMinMaxPeopleByStoreRoomType"] = c => Styles(c["storeID"]).Where(x => x.Id == c["roomStyleID"])
            .Select(x => Row("RoomPeople", "MinPeople", x.Min, "MaxPeople", x.Max));
        ops[Book + "MobileOrderForCB"] = MobileOrder;
        ops[Book + "MobileOrderSpecialActivityForCB"] = SpecialActivity;
        ops[Book + "CashBoxMobileOrderModify"] = ModifyOrder;
        ops[Book + "SelectOrderInfo"] = SelectOrders;
        ops[Book + "CancelOrderInfoForCB"] = CancelOrder;
        ops[W + "SelectSongKind"] = c => Kinds(c).Select(k => Item("usp_SongKindsSelectResult", ["SongTypeID", (int)k.Type[0], .. KindColumns(k)]));
        ops[W + "SelectNewSongs"] = c => WcfChart("N", c).Select(x => WcfSong("usp_NewSongSelectResult", x.Song));
        ops[W + "SelectTopNewSongs"] = c => WcfChart("T", c).Select(x => WcfSong("usp_NewSongTopSelectResult", x.Song, "ThisNum", x.Place));
        ops[W + "SelectTopRadioSongs"] = TopRadioSongs;
        ops[W + "SearchSongs"] = c => Search(c).Select(x => WcfSong("usp_SearchSongsResult", x));
        ops[W + "GetMySongBook"] = c => SongBook(c).Select(x => WcfSong("usp_SelectMySongBookResult", x));
        ops[W + "InsertMySongBook"] = c => { InsertSongBook(c); return null; };
        ops[W + "DeleteMySongBook"] = c => { DeleteSongBook(c); return null; };
        ops[W + "RoomOrderSong"] = c => { OrderSong(c); return null; };
    }

    // Runs one call; the answer holds a DataSet (asmx), a plain value, WCF items, or nothing (WCF void).
    public XElement Invoke(string service, Call c)
    {
        if (!ops.TryGetValue($"{service}/{c.Op}", out var handler))
            throw new SoapFault("soap:Client", $"伺服器無法辨識作業：/{service} {c.Op}");
        bool wcf = service.Equals(Wcf, Nocase);
        object result;
        lock (s)
        {
            result = handler(c);
            if (result is IEnumerable<XElement> rows)
                result = wcf ? rows.ToList() : DataSet(rows);
        }
        return Envelope(new XElement(Tns + c.Op + "Response", result == null ? null : new XElement(Tns + c.Op + "Result", result)), wcf);
    }

    Store FindStore(string id) => d.Stores.FirstOrDefault(x => x.Id == id);
    Member FindMember(string id) => d.Members.FirstOrDefault(x => x.Id.Equals(id, Nocase));
    Song FindSong(string id) => d.Songs.FirstOrDefault(x => x.Id == id);
    IEnumerable<RoomStyle> Styles(string storeId) => FindStore(storeId)?.Styles ?? [];
    string Langu(Song x) => d.Languages[x.Langu - 1];

    // Word count of a song name: each Latin word and each other (CJK, kana) character counts one.
    static int WordCount(string name) => Regex.Count(name, @"[A-Za-z0-9']+|\S");

    static string Or(string value, string fallback) => value != "" ? value : fallback;

    static DateTime? Parse(string value, string[] formats) =>
        DateTime.TryParseExact(value, formats, Inv, DateTimeStyles.AllowWhiteSpaces, out var t) ? t : null;

    object SelectMemberInfo(Call c) => d.Members
        .Where(m => m.Id.Equals(c["userID"], Nocase) && m.Password == c["password"])
        .Select(m => Row("MemberInfo", "HolderID", m.Id, "MemberName", m.Name, "IsCardMember", m.Card, "IsVIPMember", m.Vip,
            "Cell", m.Cell, "Sex", m.Sex, "EMail", m.Email, "BirthDay", m.Birthday.ToString(Stamp, Inv)));

    // Haversine distance in metres between two points given in millionths of a degree.
    static double Metres(double lat1, double lng1, double lat2, double lng2)
    {
        double r = Math.PI / 180e6, a = Math.Pow(Math.Sin((lat2 - lat1) * r / 2), 2)
            + Math.Cos(lat1 * r) * Math.Cos(lat2 * r) * Math.Pow(Math.Sin((lng2 - lng1) * r / 2), 2);
        return 2 * 6371000 * Math.Asin(Math.Min(1, Math.Sqrt(a)));
    }

    // Stores, nearest first when a position is given; Distance is empty otherwise.
    object Stores(string latitude, string longitude, string storeId)
    {
        bool located = double.TryParse(latitude, NumberStyles.Float, Inv, out var lat)
            & double.TryParse(longitude, NumberStyles.Float, Inv, out var lng);
        return from st in d.Stores
               where storeId == null || st.Id == storeId
               let metres = located ? Math.Round(Metres(lat, lng, st.Lat, st.Lng)) : (double?)null
               orderby metres ?? 0, st.Id
               select Row("StoreInfo", "StoreID", st.Id, "StoreName", st.Name, "StoreAddress", st.Address, "Telephone", st.Tel,
                   "Latitude", st.Lat, "Longitude", st.Lng, "AreaID", st.AreaId, "AreaName", st.AreaName, "BusinessHours", st.Hours,
                   "BookingTel", st.BookingTel, "MainPic", $"{st.Id}_main.jpg",
                   "MiddlePic", $"{st.Id}_middle.jpg", "Distance", metres,
                   "StoreAreaID", st.StoreAreaId);
    }

    object SelectStorePic(Call c)
    {
        static bool Any(string v) => v == "" || v == "0";
        return from st in d.Stores
               where st.Id == c["storeID"]
               from p in st.Pictures
               where (Any(c["roomKindID"]) || p.StyleId == c["roomKindID"]) && (Any(c["pictureID"]) || p.Id == c["pictureID"])
               select Row("ZNewBranchPictures", "StoreID", st.Id, "StoreName", st.Name, "PictureName", $"{st.Id}_{p.Id}.jpg", "PictureID", p.Id,
                   "RoomKindID", p.StyleId, "RoomKindName", st.Styles.FirstOrDefault(x => x.Id == p.StyleId)?.Name, "Ptext", p.Text,
                   "StoreAreaID", st.StoreAreaId, "StoreAreaName", st.StoreAreaName);
    }

    object SelectPromotions(Call c) =>
        from p in d.Promotions
        where c["promoType"] == "" || p.Type.Equals(c["promoType"], Nocase)
        orderby p.Type, p.Sort
        let st = FindStore(p.Store)
        select Row("MealPromotion", "StoreID", st?.Id, "StoreName", st?.Name ?? "全台各店", "AreaID", st?.AreaId,
            "AreaName", st?.AreaName, "MealID", p.Id, "MealName", p.Name, "Title", p.Title, "Contents", p.Contents,
            "BeginDate", p.Begin.ToString(Day, Inv), "EndDate", p.End.ToString(Day, Inv),
            "Online", p.Begin <= DateTime.Today && DateTime.Today <= p.End, "MobileOnline", p.Type != "C", "SpecailOnline", p.Type == "C",
            "Image1", p.Images.ElementAtOrDefault(0), "Image2", p.Images.ElementAtOrDefault(1), "Image3", p.Images.ElementAtOrDefault(2),
            "Sort", p.Sort, "ContentUrl", p.Url, "Type", p.Type, "CardMemberOnline", p.Card);

    record Kind(string Type, string Chart, int Langu, bool Online);

    // Song kinds: one per chart type (N, T, O) and language type; online "true"/"false" filters.
    IEnumerable<Kind> Kinds(Call c, string type = null) =>
        from ch in d.Charts
        where (type ?? c["type"]) is var t && (t == "" || ch.Type.Equals(t, Nocase))
        from langu in Enumerable.Range(1, d.Languages.Count)
        where c["kind"] == "" || c["kind"] == langu.ToString(Inv)
        let online = !ch.Offline.Contains(langu.ToString(Inv))
        where !bool.TryParse(c["online"], out var wanted) || wanted == online
        select new Kind(ch.Type, ch.Name, langu, online);

    object[] KindColumns(Kind k) => ["SongKindID", k.Langu.ToString(Inv), "KindName", d.Languages[k.Langu - 1],
        "KindBrief", $"{k.Chart}－{d.Languages[k.Langu - 1]}", "IconImagePath", $"/Images/SongKinds/{k.Type}{k.Langu}.png",
        "Description", $"{k.Chart}{d.Languages[k.Langu - 1]}共 {Chart(k.Type).Count(x => x.Song.Langu == k.Langu)} 首",
        "Online", k.Online];

    // The songs of a chart (N new songs, T new-song chart, O request chart) with their places.
    IEnumerable<(Song Song, int? Place)> Chart(string type) => d.Songs
        .Select(x => (Song: x, Place: type.ToUpperInvariant() switch
        {
            "N" => x.New ? 0 : (int?)null,
            "T" => x.Top > 0 ? x.Top : null,
            "O" => x.Req?.Length > 0 ? x.Req[0] : null,
            _ => null,
        }))
        .Where(x => x.Place != null).Select(x => (x.Song, x.Place > 0 ? x.Place : null))
        .OrderBy(x => x.Song.Langu).ThenBy(x => x.Item2).ThenBy(x => x.Song.Id);

    // asmx charts: type (default by operation), kind and online filter through the song kinds.
    object ChartRows(string record, string defaultType, Call c)
    {
        var type = c["type"] == "" ? defaultType : c["type"];
        var kinds = Kinds(c, type).Select(k => k.Langu).ToHashSet();
        return Chart(type).Where(x => kinds.Contains(x.Song.Langu)).Select(x => SongRow(record, x.Song, x.Place));
    }

    XElement SongRow(string record, Song x, object place, string idColumn = "SongID")
    {
        var row = Row(record, "ThisNum", place, idColumn, x.Id, "SongName", x.Name, "SingerID", x.SingerId,
            "SingerName", x.Singer, "LanguName", Langu(x), "LanguType", x.Langu);
        if (idColumn == "SongID")
            row.Add(new XElement("ImageSource", ""));
        return row;
    }

    // WCF charts: a languName naming a language filters; anything else (歌曲) means all.
    IEnumerable<(Song Song, int? Place)> WcfChart(string type, Call c) =>
        Chart(type).Where(x => !d.Languages.Contains(c["languName"]) || Langu(x.Song) == c["languName"]);

    XElement WcfSong(string item, Song x, params object[] beforeId) =>
        Item(item, ["LanguType", x.Langu, "LanguName", Langu(x), .. beforeId, "SongID", x.Id, "SongName", x.Name, "SingerName", x.Singer]);

    object TopRadioSongs(Call c)
    {
        var monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
        return WcfChart("O", c).Select(x =>
        {
            var item = WcfSong("usp_SongTopSelectResult", x.Song, "WeekNo", ISOWeek.GetWeekOfYear(monday),
                "BeginDate", monday.ToString(Day, Inv), "EndDate", monday.AddDays(6).ToString(Day, Inv), "OnWeek", x.Song.Req[2],
                "PreviouNum", x.Song.Req[1] > 0 ? x.Song.Req[1] : Nil, "ThisNum", x.Place);
            item.AddFirst(new XElement(Tns + "BusinessGroup", d.Chain));
            return item;
        });
    }

    IEnumerable<Song> Search(Call c)
    {
        var amt = c["wordAmt"] is "" or "-1" ? null : c["wordAmt"];
        return d.Songs.Where(x => x.Name.Contains(c["songWord"], Nocase) && x.Singer.Contains(c["singerWord"], Nocase)
            && (amt == null || WordCount(x.Name).ToString(Inv) == amt)).OrderBy(x => x.Langu).ThenBy(x => x.Id).ToList();
    }

    List<Song> SongBook(Call c) => s.SongBooks.TryGetValue(c["holderID"], out var ids) ? ids.ConvertAll(FindSong) : [];

    bool InsertSongBook(Call c)
    {
        var (member, song) = (FindMember(c["holderID"]), FindSong(c["songID"]));
        if (member == null || song == null)
            return false;
        var ids = s.SongBooks.TryGetValue(member.Id, out var list) ? list : s.SongBooks[member.Id] = [];
        if (!ids.Contains(song.Id))
            ids.Add(song.Id);
        return true;
    }

    bool DeleteSongBook(Call c) => s.SongBooks.TryGetValue(c["holderID"], out var ids) && ids.Remove(c["songID"]);

    object LoginKeys(Call c) =>
        from r in d.Rooms
        where c["loginKey"] != "" && r.Key.Equals(c["loginKey"], Nocase)
            && (c["storeID"] == "" || r.Store == c["storeID"]) && (c["billNo"] == "" || r.Bill.Equals(c["billNo"], Nocase))
        select Row("LoginKeys", "StoreID", r.Store, "BillNo", r.Bill, "LoginKey", r.Key,
            "CreateDateTime", s.Started.AddMinutes(-r.OpenedMinutesAgo).ToString(Stamp, Inv));

    bool OrderSong(Call c)
    {
        var room = d.Rooms.FirstOrDefault(r => r.Store == c["storeID"] && r.Bill.Equals(c["billNo"], Nocase));
        var song = FindSong(c["songID"]);
        if (room != null && song != null)
            s.RoomQueues[$"{room.Store}/{room.Bill}"].Add(song.Id);
        return room != null && song != null;
    }

    object BookingDates(Call c)
    {
        var start = Parse(c["startDate"], Dates) ?? DateTime.Today;
        int days = int.TryParse(c["days"], NumberStyles.Integer, Inv, out var n) ? Math.Clamp(n, 0, 60) : 7;
        return Enumerable.Range(0, days).Select(i => start.AddDays(i)).Select(day => Row("BookingDate", "DateValue",
            day.ToString("yyyy-MM-dd", Inv), "DateText", $"{day.ToString("M/d", Inv)}({"日一二三四五六"[(int)day.DayOfWeek]})"));
    }

    XElement[] Result(string error, string message, Booking b = null)
    {
        var st = FindStore(b?.StoreId);
        return [Row("BookingResult", "Error", error, "Message", message, "OrderID", b?.OrderId, "StoreID", b?.StoreId,
            "StoreName", st?.Name, "CheckNo", b?.CheckNo, "CustomerName", b?.CustomerName, "Phone", b?.Phone,
            "RoomStyleName", st?.Styles.FirstOrDefault(x => x.Id == b.RoomStyleId)?.Name, "PeopleCount", b?.People)];
    }

    // A booked room is held for one session; a style's rooms are full when as many bookings overlap.
    const double SessionHours = 3;

    object MobileOrder(Call c)
    {
        var store = FindStore(c["storeID"]);
        var style = store?.Styles.FirstOrDefault(x => x.Id == c["roomStyleID"]);
        bool counted = int.TryParse(c["peopleCount"], NumberStyles.Integer, Inv, out var people);
        var time = Parse(c["bookingTime"], Times);
        string why = store == null ? $"查無分店代號「{c["storeID"]}」"
            : style == null ? $"{store.Name}沒有此包廂類型"
            : !counted ? "人數格式錯誤"
            : people < style.Min || people > style.Max ? $"{style.Name}可容納 {style.Min}～{style.Max} 人"
            : time == null ? "預約時間格式錯誤"
            : time < DateTime.Now ? "預約時間已過，請重新選擇"
            : s.Bookings.Count(x => !x.Cancelled && x.StoreId == store.Id && x.RoomStyleId == style.Id
                && Math.Abs((x.Time - time.Value).TotalHours) < SessionHours) >= style.Rooms ? $"此時段{style.Name}已客滿，請改選其他時段或包廂" : null;
        if (why != null)
            return Result("1", "訂位失敗<Br>" + why);
        var member = FindMember(c["customerID"]);
        var b = new Booking
        {
            OrderId = s.NextOrderId++,
            CheckNo = $"{store.Id}{s.Bookings.Count(x => x.StoreId == store.Id) + 1:D3}",
            OrderType = c["orderType"],
            MemberId = member?.Id ?? c["customerID"],
            CustomerName = Or(c["customerName"], member?.Name ?? ""),
            Phone = Or(c["phone"], member?.Cell ?? ""),
            Sex = Or(c["sex"], member?.Sex ?? ""),
            StoreId = store.Id,
            RoomStyleId = style.Id,
            People = people,
            Time = time.Value,
            ClientIp = c["clientIP"],
            Created = DateTime.Now,
        };
        b.ContactName = b.CustomerName;
        s.Bookings.Add(b);
        return Result("0", $"訂位成功<Br>預約號碼：{b.CheckNo}", b);
    }

    // Bookings, not cancelled, matching every non-empty one of orderID, checkNo, storeID, memberID.
    IEnumerable<Booking> Orders(Call c) => s.Bookings.Where(b => !b.Cancelled
        && (c["orderID"] == "" || b.OrderId.ToString(Inv) == c["orderID"]) && (c["checkNo"] == "" || b.CheckNo == c["checkNo"])
        && (c["storeID"] == "" || b.StoreId == c["storeID"]) && (c["memberID"] == "" || b.MemberId.Equals(c["memberID"], Nocase)));

    // Birthday-month offer: the booking falls in the member's birthday month; VIP members (U2) get more.
    object SpecialActivity(Call c)
    {
        var b = c["orderID"] == "" ? null : Orders(c).FirstOrDefault();
        if (b == null)
            return Result("1", "查無此筆訂位<Br>無法套用優惠活動");
        var member = FindMember(b.MemberId);
        var birthday = Parse(c["birthDay"], ["yyyy/M/d", "yyyy-MM-dd"]) ?? member?.Birthday;
        bool vip = Or(c["memberLevel"], member?.Level) == "U2";
        (b.ActivityId, b.ActivityText) = birthday?.Month != b.Time.Month ? ("", "")
            : vip ? ("BDVIP", "VIP 壽星當月歡唱 7 折") : ("BD", "壽星當月歡唱 8 折");
        return Result("0", b.ActivityId == "" ? "本次訂位無適用的優惠活動" : $"已套用壽星優惠：{b.ActivityText}<Br>請於消費時出示證件", b);
    }

    object ModifyOrder(Call c)
    {
        var b = c["orderID"] == "" ? null : Orders(c).FirstOrDefault();
        if (b == null)
            return Result("1", "修改失敗<Br>查無此筆訂位");
        (b.CustomerName, b.Sex, b.Phone) = (Or(c["customerName"], b.CustomerName), Or(c["sex"], b.Sex), Or(c["phone"], b.Phone));
        b.ContactName = Or(c["contactName"], b.ContactName);
        return Result("0", "訂位資料已更新", b);
    }

    object SelectOrders(Call c)
    {
        var (first, last) = (Parse(c["startDate"], Dates), Parse(c["endDate"], Dates));
        return from b in Orders(c)
               where c["memberID"] != "" && !(b.Time.Date < first) && !(b.Time.Date > last)
               orderby b.Time
               let st = FindStore(b.StoreId)
               select Row("OrderInfo", "MemberID", b.MemberId, "MemberName", b.CustomerName,
                   "OrderDateTime", b.Time.ToString("yyyy-MM-dd HH:mm:ss", Inv), "StoreName", st.Name, "TotalConsumers", b.People,
                   "CheckNo", b.CheckNo, "OrderKind", b.OrderType, "ServiceName", "手機訂位", "Memo2", b.ContactName,
                   "Memo3", b.ActivityText, "Memo4", "", "Memo5", "", "StoreID", b.StoreId, "Telephone", b.Phone,
                   "Status", b.Time >= DateTime.Now ? "已預約" : "已逾時", "RoomClass", b.RoomStyleId, "OrderID", b.OrderId,
                   "RoomStyleName", st.Styles.FirstOrDefault(x => x.Id == b.RoomStyleId)?.Name, "RoomTime", b.Time.ToString("HH:mm", Inv),
                   "CustomerKind", FindMember(b.MemberId)?.Level, "IsCancelFlag", "N", "ActivityID", b.ActivityId);
    }

    object CancelOrder(Call c)
    {
        var when = Parse(c["orderDateTime"], Times);
        var b = c["memberID"] == "" || c["orderID"] == "" && c["checkNo"] == "" ? null : Orders(c).FirstOrDefault();
        if (b == null || when != null && b.Time.ToString("g", Inv) != when.Value.ToString("g", Inv))
            return Result("1", "取消失敗<Br>查無此筆訂位");
        if (b.Time < DateTime.Now)
            return Result("1", "取消失敗<Br>預約時間已過，無法取消");
        b.Cancelled = true;
        return Result("0", $"訂位已取消<Br>預約號碼：{b.CheckNo}", b);
    }
}
