/*
 * Runs the launcher as a separate process on a device folder, often several times on one folder so
 * that a later start sees what an earlier one stored. The shared DownloadServer fixture serves the
 * newer files over HTTP, and a null server means a start with no --server argument. Between
 * starts, the tests read and change UserSetting.db3 directly through the Launcher helpers.
 */
using System.IO;
using System.Linq;
using GlobalRadio.Model;
using SQLite;
using Xunit;
using static GlobalRadio.Tests.Launcher;

namespace GlobalRadio.Tests
{
    // Jobs 2, 3, 8 (the play count) and 12: downloads from the server on this machine, the store page, the interstitial.
    public class DownloadAndStoreTests : IClassFixture<DownloadServer>
    {
        readonly DownloadServer server;

        public DownloadAndStoreTests(DownloadServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// Needs the settings row from an earlier start, since Single throws unless there is
        /// exactly one; isRated is cleared so the rating prompt can appear again.
        /// </summary>
        static void SetPlays(string device, int count)
        {
            using (SQLiteConnection db = UserFile(device))
            {
                UserSetting us = db.Table<UserSetting>().Single();
                us.countplayedSt = count;
                us.isRated = false;
                db.Update(us);
            }
        }

        [Fact]
        public void ReturningStartPlaysTheLastStationAndDownloadsANewerDatabaseOnce()
        {
            string device = NewDevice();
            // The first start is offline and taps row 3, Talk of the Town, which the next start
            // then shows selected in Recent and plays.
            Start(device, null, "tap 3");

            var screens = Start(device, server.Url, "search mekong");

            Assert.Contains("Title: Recent\n*1. Talk of the Town | Talk | notlike.png\n 2. Classic Hits 101", screens[0]);
            Assert.Contains("Playing: " + StartAndPlayTests.StreamOf(device, 5) + "\n", screens[0]);
            Assert.Equal("GlobalRadio_2.db3", Setting(device).dbVersion);
            Assert.Contains("Title: Found stations\n 1. Mekong Talk | Talk", screens.Last());

            // A third start must not download GlobalRadio_2.db3 again, yet it still rewrites the
            // version file when it checks.
            string database = Path.Combine(device, "GlobalRadio_2.db3");
            var downloaded = File.GetLastWriteTimeUtc(database);
            var versionChecked = File.GetLastWriteTimeUtc(Path.Combine(device, "GlobalRadiodbVersion.db3"));
            Assert.Contains("Mekong Talk", Start(device, server.Url, "search mekong").Last());
            Assert.Equal(downloaded, File.GetLastWriteTimeUtc(database));
            Assert.True(File.GetLastWriteTimeUtc(Path.Combine(device, "GlobalRadiodbVersion.db3")) > versionChecked);
        }

        [Fact]
        public void UnreachableServerLeavesTheAppOnItsFiles()
        {
            string device = NewDevice();
            Start(device, null);

            // Port 1 on the loopback address is used as a server that cannot be reached, so the
            // app keeps GlobalRadio.db3 and writes no version file.
            string screen = Start(device, "http://127.0.0.1:1/", "menu News").Last();

            Assert.Contains("Title: News\n 1. City News Radio", screen);
            Assert.Equal("GlobalRadio.db3", Setting(device).dbVersion);
            Assert.False(File.Exists(Path.Combine(device, "GlobalRadiodbVersion.db3")));
        }

        [Fact]
        public void PlaysAreCountedWithTheInterstitialAndTheRatingPrompt()
        {
            string device = NewDevice();
            Start(device, null);

            // From 31, the two play taps end at 32 with one interstitial shown; from 19 they end
            // at 20, with the rating alert on the screen after the second tap and no interstitial.
            SetPlays(device, 31);
            Assert.Contains("Interstitial ads shown: 1", Start(device, null, "play", "play").Last());
            Assert.Equal(32, Setting(device).countplayedSt);

            SetPlays(device, 19);
            var screens = Start(device, null, "play", "play", "answer Rate");
            Assert.Contains("Alert: Rate this app | Your feedback is very important to us. | Rate, Later", screens[2]);
            Assert.DoesNotContain("Interstitial", screens[2]);
            // Answering Rate opens the store page and sets isRated; answering Later, below, closes
            // the alert with nothing opened and isRated left false.
            Assert.Contains("Opened: market://details?id=com.example.globalradio", screens.Last());
            Assert.True(Setting(device).isRated);
            Assert.Equal(20, Setting(device).countplayedSt);

            SetPlays(device, 19);
            screens = Start(device, null, "play", "play", "answer Later");
            Assert.DoesNotContain("Alert", screens.Last());
            Assert.DoesNotContain("Opened", screens.Last());
            Assert.False(Setting(device).isRated);
        }

        [Fact]
        public void AboutLikeButtonOpensTheStorePage()
        {
            // On the About page, button 5 is the fifth Button in the page's element tree, which
            // the launcher clicks.
            string screen = Start(NewDevice(), null, "menu About", "button 5").Last();

            Assert.Contains("Title: About", screen);
            Assert.Contains("Opened: market://details?id=com.example.globalradio", screen);
        }
    }
}
