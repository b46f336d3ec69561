/*
 * Checks the app against the services it calls: store distances depend on whether a position is
 * given, search returns only matching songs, and an unreachable service ends in the app's error
 * message. Each test launches the app and reads screen text.
 */
using System;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The services stand-in answers the app's own calls: distances from the phone's position,
    /// member check and song search.
    /// </summary>
    public class ServiceTests : AppTest
    {
        public ServiceTests(Services services) : base(services) { }

        [Fact]
        public void StoresShowTheirDistanceOnlyWhenThePhoneHasAPosition()
        {
            // The stores show a distance only when a position is given at launch.
            string stores = Under(Launch("25.0478,121.5170"), "lstStore");
            Assert.Contains("[0] 台北西門店 | 1.136公里 |", stores);

            stores = Under(Launch(), "lstStore");
            Assert.Contains("台北西門店 | 台北市萬華區", stores);
            Assert.DoesNotContain("公里", stores);
            Assert.DoesNotContain("公尺", stores);
        }

        [Fact]
        public void ASearchForPartOfASongNameListsJustTheMatchingSongs()
        {
            Launch();
            Run("tap lstBillboard 3");
            Run("type txtSong 小");
            string songs = Under(RunUntil("tap imgbtnSearch", s => s.Contains("小幸運")), "lsSerachSong");

            Assert.Contains("小幸運 | 田馥甄", songs);
            Assert.Contains("小さな恋のうた", songs);
            // Exactly two rows means every song without 小 in its name was filtered out.
            Assert.Equal(2, songs.Split('\n').Length);
        }

        [Fact]
        public void ACallThatCannotReachTheServicesIsReported()
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            // Points the proxy at a loopback port where nothing is expected to answer; the finally
            // block restores the earlier value so later tests reach the services again.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
            try
            {
                string screen = Launch();
                // The error may already be on the launch screen; if not, the test polls until the
                // message appears.
                if (!screen.Contains("[message]")) screen = RunUntil("show", s => s.Contains("[message]"));
                Assert.Contains("[message] 抱歉，應用程式發生錯誤，請重試", screen);
                Run("tap lstBillboard 3");
                Run("type txtSong 小");
                Assert.Contains("[message] 抱歉，應用程式發生錯誤，請重試", RunUntil("tap imgbtnSearch", s => s.Contains("[message]")));
            }
            finally { Environment.SetEnvironmentVariable("http_proxy", proxy); }
        }
    }
}
