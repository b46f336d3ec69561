/*
 * Covers song charts, search, the song book and room ordering, checking both the screens and the
 * services' JSON state. RunUntil waits for data that loads after a tap. The song-book and ordering
 * tests first log in or enter a room code, and StateWith is then used to confirm what the services
 * stored.
 */
using Xunit;

namespace Tests
{
    /// <summary>
    /// Song charts, search, the member's song book, room login and ordering songs into the room.
    /// </summary>
    public class SongTests : AppTest
    {
        public SongTests(Services services) : base(services) { }

        [Fact]
        public void AChartShowsEachLanguageInItsPivotAndDropsTheOfflineKinds()
        {
            Launch();
            // Waiting until 家後 is shown and pviType4 is gone ensures the offline kind's pivot has
            // been removed before the checks run.
            string screen = RunUntil("tap lstBillboard 2", s => s.Contains("家後") && !s.Contains("pviType4"));

            Assert.Contains("pvtSongs [Pivot]: 點播排行榜", screen);
            Assert.Contains("家後 | 江蕙", Under(screen, "ls2"));
            Assert.DoesNotContain("江蕙", Under(screen, "ls1"));
            Assert.DoesNotContain("pviType4", screen);
            Assert.Contains("pviType5: 日語", screen);
            Assert.Contains("涙そうそう | 夏川りみ", Under(screen, "ls5"));
        }

        [Fact]
        public void AGuestAddingASongLogsInBackToTheSameChartAndAMemberAddsIt()
        {
            Launch();
            RunUntil("tap lstBillboard 1", s => s.Contains("小幸運"));
            // A guest's insert raises a dialog; answering ok leads to login.
            Assert.Contains("== /Member/Login.xaml", Run("tap ls1 0 imgInsert", "ok"));
            Run("type txtUser B223456789");
            Run("type txtPassword song5678");
            string screen = RunUntil("tap imgbtnLogin", s => s.Contains("富士山下"));
            // After login the app returns to the same chart by way of the source parameter.
            Assert.Contains("== /Song/Songs.xaml?source=Billboard", screen);
            Assert.Contains("pvtSongs [Pivot]: 新歌排行榜", screen);

            Assert.Contains("加入成功", Run("tap ls3 0 imgInsert"));
            // The member's song book in the services' state now lists the added song first.
            Assert.Contains("\"B223456789\": [\n      \"30002\"", StateWith("30002"));
        }

        [Fact]
        public void SearchByWordCountListsSongsOfThatLengthAndItsMenuReturnsToTheSearch()
        {
            Launch();
            string screen = Run("tap lstBillboard 3");
            Assert.Contains("[0] 不限", Under(screen, "lstSongWordCount"));
            // Index 0 means no limit, so index 2 selects two-character names: 演員 and 家後 match,
            // while the three-character 小幸運 does not.
            Run("select lstSongWordCount 2");
            string songs = Under(RunUntil("tap imgbtnSearch", s => s.Contains("演員")), "lsSerachSong");

            Assert.Contains("演員", songs);
            Assert.Contains("家後", songs);
            Assert.DoesNotContain("小幸運", songs);
            Assert.Contains("== /Song/SearchSong.xaml?source=Billboard", Run("menu 重新搜尋"));
        }

        [Fact]
        public void TheSongBookAsksAGuestToLogInAndLetsTheMemberDeleteASong()
        {
            Launch();
            RunUntil("tap lstBillboard 0", s => s.Contains("告白氣球"));
            Run("tap ls1 0 imgInsert", "ok");
            Run("type txtUser A123456789");
            Run("type txtPassword ktv1234");
            RunUntil("tap imgbtnLogin", s => s.Contains("告白氣球"));
            Run("tap ls1 1 imgInsert");
            StateWith("10002");

            // A fresh launch makes the user a guest again, so opening the song book asks for login
            // and passes the book page as the source.
            Launch();
            Assert.Contains("== /Member/Login.xaml?source=/Song/MySongBook.xaml", Run("tap lstBillboard 4"));
            Run("type txtUser A123456789");
            Run("type txtPassword ktv1234");
            Assert.Contains("告白氣球 | 周杰倫", Under(Run("tap imgbtnLogin"), "lstSongBook"));

            // Deleting row 0 leaves the book empty, which shows the member had exactly one song.
            Assert.Equal("", Under(Run("tap lstSongBook 0 imgDelete"), "lstSongBook"));
        }

        [Fact]
        public void ARoomCodeIsCheckedAndKeptUntilTheAppCloses()
        {
            Launch();
            Run("select pnrMain 5");
            Run("type txtKey nope99");
            Assert.Contains("查無此【nope99】驗證碼，請重新輸入", Run("enter txtKey"));
            Run("type txtKey xyz789");
            string screen = Run("enter txtKey");

            Assert.Contains("[0] 新歌快報", Under(screen, "lstMobileBillboard"));
            Assert.DoesNotContain("txtKey", screen);
            // The accepted code is saved in the LoginKeySettings setting, which holds the room's
            // store id 0302; confirming close clears it.
            Assert.Contains("0302", Phone.Setting("LoginKeySettings"));
            Run("back", "ok");
            Assert.True(Phone.Closed);
            Assert.Null(Phone.Setting("LoginKeySettings"));
        }

        [Fact]
        public void WithARoomCodeSongsAreOrderedIntoTheRoomFromChartsNumbersAndSearch()
        {
            Launch();
            Run("select pnrMain 5");
            Run("type txtKey ABC123");
            Run("enter txtKey");

            RunUntil("tap lstMobileBillboard 0", s => s.Contains("小幸運"));
            Assert.Contains("曲號：10001  點播成功", Run("tap ls1 0 imgInsert"));
            Run("back");
            Run("tap lstMobileBillboard 4");
            Run("type txtSongNo 40002");
            Assert.Contains("曲號：40002  點播成功", Run("tap imgbtnOrder"));
            Run("back");
            Run("tap lstMobileBillboard 3");
            Run("type txtSinger 江蕙");
            RunUntil("tap imgbtnSearch", s => s.Contains("家後"));
            Assert.Contains("曲號：20002  點播成功", Run("tap lsSerachSong 0 imgInsert"));

            // The room's queue keeps the songs in the order they were ordered: from the chart,
            // then by number, then from search.
            Assert.Contains("\"0301/B0001\": [\n      \"10001\",\n      \"40002\",\n      \"20002\"", StateWith("20002"));
        }
    }
}
