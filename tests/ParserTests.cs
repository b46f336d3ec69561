/*
 * Feeds the parsers hand-built service answers and checks the rows they return. Answer and Record
 * build each answer from scratch, so every test controls exactly which records and columns reach
 * the parser. Each parser is given a column-name object that picks the record element name and the
 * columns to read. Each test then checks one conversion rule: distance units, joined ids,
 * numbering, song-book keys, time format or room name. A few tests also cover the edge cases of
 * missing columns, empty records and several records.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using com.dalterix.V2;
using com.dalterix.V2.Utility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules by which the services' answers become rows: records are found by the column
    /// class's name, their wanted columns read, and each item view model converts them.
    /// </summary>
    public class ParserTests
    {
        /// <summary>
        /// Wraps the records in a SOAP Envelope and Body, then OpResponse, OpResult and NewDataSet.
        /// The parsers must therefore search down through this nesting and cannot read the records
        /// at the document root.
        /// </summary>
        private static XDocument Answer(params XElement[] records)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace tempuri = "http://tempuri.org/";
            return new XDocument(new XElement(soap + "Envelope", new XElement(soap + "Body",
                new XElement(tempuri + "OpResponse", new XElement(tempuri + "OpResult",
                    new XElement("NewDataSet", records))))));
        }

        /// <summary>
        /// Takes column names and values as alternating pairs, so Record("X", "A", "1") gives an X
        /// element with one child A holding "1". With no pairs, as in Record("SongKinds"), it gives
        /// an empty record.
        /// </summary>
        private static XElement Record(string name, params string[] columnsAndValues)
        {
            var record = new XElement(name);
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                record.Add(new XElement(columnsAndValues[i], columnsAndValues[i + 1]));
            return record;
        }

        /// <summary>
        /// Fills in every StoreInfo column so that only the id and the distance differ between
        /// stores. The name is "店" followed by the id, so store "2" is named 店2.
        /// </summary>
        private static XElement Store(string id, string distance)
        {
            return Record("StoreInfo", "StoreID", id, "StoreName", "店" + id, "StoreAddress", "地址", "Telephone", "02",
                "Latitude", "25033000", "Longitude", "121565000", "AreaID", "1", "AreaName", "台北", "BusinessHours", "24H",
                "BookingTel", "02", "MainPic", "", "MiddlePic", "", "Distance", distance, "StoreAreaID", "1");
        }

        [Fact]
        public void StoreDistanceReadsAsMetresOrKilometresOrNothing()
        {
            var parser = new XDocumentToItemViewModel<StoreColumnName, ItemViewModel_Stores>(new StoreColumnName(), new ItemViewModel_Stores());
            // Distances are traced one by one: "850" stays in metres as 850公尺, "1500" becomes
            // kilometres as 1.5公里, and an empty distance stays empty. Records come back in
            // document order, which the index-based checks rely on.
            var stores = parser.Process(Answer(Store("1", "850"), Store("2", "1500"), Store("3", ""))).Cast<ItemViewModel_Stores>().ToList();

            Assert.Equal(new[] { "850公尺", "1.5公里", "" }, stores.Select(s => s.Distance));
            Assert.Equal("店2", stores[1].StoreName);
        }

        [Fact]
        public void ARecordMissingAColumnThatTheRowReadsThrows()
        {
            var parser = new XDocumentToItemViewModel<StoreColumnName, ItemViewModel_Stores>(new StoreColumnName(), new ItemViewModel_Stores());
            var broken = Store("1", "10");
            // Removing a single column the store row reads must make Process throw, not return a
            // row with a blank field.
            broken.Element("Telephone").Remove();

            Assert.ThrowsAny<System.Exception>(() => parser.Process(Answer(broken)));
        }

        [Fact]
        public void SongKindIdsJoinTheFirstColumnAndTheIdAndEmptyRecordsAreSkipped()
        {
            // The second record has no child elements; the parser must skip it instead of
            // producing an empty picker entry.
            var kinds = new XDocumentToListPickerData<SongKindsColumnName>(new SongKindsColumnName()).Process(Answer(
                Record("SongKinds", "SongTypeID", "N", "SongKindID", "3", "KindName", "粵語", "KindBrief", "", "IconImagePath", "", "Description", "", "Online", "true"),
                Record("SongKinds")));

            var kind = Assert.Single(kinds);
            // The id is built from SongTypeID "N" and SongKindID "3", joined with a colon.
            Assert.Equal("N:3", kind.IDColumn);
            Assert.Equal("粵語", kind.NameColumn);
        }

        [Fact]
        public void ADictionaryAnswerKeepsTheLastRecordAndIsEmptyWithoutOne()
        {
            var parser = new XDocumentToDictionary<MemberColumnName>(new MemberColumnName());

            // An answer with no records gives an empty dictionary, not null.
            Assert.Empty(parser.Process(Answer()));
            // Each record overwrites the one before it, so only B2 survives. The Unknown column is
            // not part of the member columns and never appears as a key.
            var member = parser.Process(Answer(Record("MemberInfo", "HolderID", "A1", "Unknown", "x"), Record("MemberInfo", "HolderID", "B2")));
            Assert.Equal(new Dictionary<string, string> { { "HolderID", "B2" } }, member);
        }

        [Fact]
        public void SongRowsNumberTheirPlaceAndTheSongBookKeysBySongNo()
        {
            var chart = new XDocumentToItemViewModel<SongTopColumnName, ItemViewModel_Songs>(new SongTopColumnName(), new ItemViewModel_Songs()).Process(Answer(
                Record("SongTop", "ThisNum", "1", "SongID", "S1", "SongName", "歌", "SingerID", "9", "SingerName", "人", "LanguName", "國語", "LanguType", "1", "ImageSource", ""),
                Record("SongTop", "ThisNum", "", "SongID", "S2", "SongName", "歌", "SingerID", "9", "SingerName", "人", "LanguName", "國語", "LanguType", "1", "ImageSource", "")))
                .Cast<ItemViewModel_Songs>().ToList();
            var book = (ItemViewModel_Songs)new XDocumentToItemViewModel<SongBookColumnName, ItemViewModel_Songs>(new SongBookColumnName(), new ItemViewModel_Songs()).Process(Answer(
                Record("MySongBook", "ThisNum", "", "SongNo", "S7", "SongName", "歌", "SingerID", "9", "SingerName", "人", "LanguName", "國語", "LanguType", "1")))
                .Single();

            // A rank "1" is shown as "1." and an empty rank stays empty, instead of becoming a
            // lone dot.
            Assert.Equal(new[] { "1.", "" }, chart.Select(s => s.ThisNum));
            // Song-book records have no SongID column, so the row takes its SongID from SongNo.
            Assert.Equal("S7", book.SongID);
            // The icon depends on the column class: song-book rows get a delete icon, while chart
            // rows get an insert icon.
            Assert.EndsWith("delete.png", book.ImageSource);
            Assert.EndsWith("in.png", chart[0].ImageSource);
        }

        [Fact]
        public void BookingRowsNormaliseTheTimeAndDropTheRoomSize()
        {
            var columns = new OrderInfoColumnName();
            // Every column maps to its own name, so each one the row reads is present and
            // non-empty; only the two values under test are replaced.
            var row = columns.Columns.ToDictionary(c => c, c => c);
            row[columns.OrderDateTime] = "2026/3/5 20:07:33";
            row[columns.RoomStyleName] = "豪華中包";

            var booking = (ItemViewModel_BookingInfo)new ItemViewModel_BookingInfo().AddToItemViewModel(row, columns);

            // The seconds are dropped, and month and day are padded to two digits in a
            // dash-separated form.
            Assert.Equal("2026-03-05 20:07", booking.OrderDateTime);
            // The trailing room size 中包 is cut off, leaving only the style.
            Assert.Equal("豪華", booking.RoomStyleName);
        }
    }
}
