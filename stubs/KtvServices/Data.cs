// Stands in for the chain's web services (MemberService, StoreInfoService, songservice,
// BookingService, SongsLinqServices at ktvapi.example; PromoEventService at api.example), reached
// by the app through http_proxy. This file holds the data read from data.json and the in-memory
// state (bookings, song books, room queues).
using System.Text.Json;

namespace KtvServices;

public record RoomStyle(string Id, string Name, int Min, int Max, int Rooms);
public record Picture(string Id, string StyleId, string Text);
public record Store(string Id, string Name, string Address, string Tel, string BookingTel, int Lat, int Lng,
    string AreaId, string AreaName, string StoreAreaId, string StoreAreaName, string Hours, List<RoomStyle> Styles,
    List<Picture> Pictures);
public record Promotion(string Id, string Name, string Title, string Contents, DateTime Begin, DateTime End,
    string Type, int Sort, string Store, bool Card, List<string> Images, string Url);
public record Member(string Id, string Password, string Name, string Cell, string Sex, string Email,
    DateTime Birthday, bool Card, bool Vip)
{
    // Member level code as the app sends it: "U2" VIP, "U1" card member.
    public string Level => Vip ? "U2" : Card ? "U1" : "";
}
public record Chart(string Type, string Name, List<string> Offline);
// Req is the request chart entry: place, previous place (0 = new entry), weeks on the chart.
public record Song(string Id, string Name, string SingerId, string Singer, int Langu, bool New, int Top, int[] Req);
public record Room(string Store, string Bill, string Key, int OpenedMinutesAgo);

public record KtvData(string Chain, List<string> Languages, List<Store> Stores, List<Promotion> Promotions,
    List<Member> Members, List<Chart> Charts, List<Song> Songs, List<Room> Rooms)
{
    public static KtvData Load(string path) =>
        JsonSerializer.Deserialize<KtvData>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web));
}

public sealed class Booking
{
    public int OrderId, People;
    public string CheckNo, OrderType, MemberId, CustomerName, ContactName, Phone, Sex, StoreId, RoomStyleId, ClientIp;
    public string ActivityId = "", ActivityText = "";
    public DateTime Time, Created;
    public bool Cancelled;
}

// In-memory state; every access happens under a lock on the instance.
public sealed class State
{
    public readonly DateTime Started = DateTime.Now;
    public int NextOrderId = 1001;
    public readonly List<Booking> Bookings = [];
    public readonly Dictionary<string, List<string>> SongBooks = new(StringComparer.OrdinalIgnoreCase);
    // Song IDs ordered in each open room, keyed "storeID/billNo".
    public readonly Dictionary<string, List<string>> RoomQueues;

    public State(KtvData data) =>
        RoomQueues = data.Rooms.ToDictionary(r => $"{r.Store}/{r.Bill}", _ => new List<string>(), StringComparer.OrdinalIgnoreCase);
}
