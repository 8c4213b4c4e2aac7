/*
 * Runs the app on a fresh device folder and checks its first start and station selection, reading
 * back what it stored. StreamOf and RecentIds open that folder's station database and user file
 * directly, so each test compares the printed screens with stored data rather than with hard-coded
 * URLs. The tests read index 0 of the returned screens as the screen at start and each later index
 * as the screen after one command; Last() takes the final one.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using GlobalRadio.Model;
using SQLite;
using Xunit;
using static GlobalRadio.Tests.Launcher;

namespace GlobalRadio.Tests
{
    // Jobs 1 and 7: the app started as a user starts it, on a fresh device folder.
    public class StartAndPlayTests
    {
        public static string StreamOf(string device, int id)
        {
            // The second argument is sqlite-net's storeDateTimeAsTicks flag, and the path is the
            // same database file name that the first test expects in the saved setting.
            using (var db = new SQLiteConnection(Path.Combine(device, "GlobalRadio.db3"), true))
            {
                // Source is stored as Base64 of UTF-8 text, so the expected "Playing:" line must
                // be compared with the decoded string.
                return Encoding.UTF8.GetString(Convert.FromBase64String(db.Get<Station>(id).Source));
            }
        }

        public static int[] RecentIds(string device)
        {
            using (SQLiteConnection db = UserFile(device))
            {
                // Ascending LastPlayed gives the oldest play first, so { 1, 5 } means station 1
                // was played before station 5.
                return db.Table<RecentStation>().OrderBy(x => x.LastPlayed).ToList().Select(x => x.IdStation).ToArray();
            }
        }

        [Fact]
        public void FirstStartSavesTheSettingAndPlaysTheFirstRecommendedStation()
        {
            string device = NewDevice();

            // With the fr_FR locale and no earlier setting, the first start should store France as
            // the country.
            string screen = StartIn(device, null, "fr_FR.UTF-8").Last();

            UserSetting us = Setting(device);
            Assert.Equal(("France", 0, false, "GlobalRadio.db3"), (us.country, us.countplayedSt, us.isRated, us.dbVersion));
            Assert.Contains("Title: Recommend\n*1. Classic Hits 101 | Music | notlike.png\n 2. City News Radio", screen);
            Assert.Contains("Player: Classic Hits 101 | pause.png", screen);
            Assert.Contains("Playing: " + StreamOf(device, 1) + "\n", screen);
            Assert.Contains("Notification: Recommend | Classic Hits 101 | Pause, Close", screen);
            Assert.Equal(new[] { 1 }, RecentIds(device));
        }

        [Fact]
        public void SelectingAnotherStationPlaysItAndAddsItToTheRecentList()
        {
            string device = NewDevice();

            // The third row on the Recommend screen holds station id 5, so "tap 3" should play id
            // 5 and add it after station 1 from the autoplay at start.
            var screens = Start(device, null, "tap 3", "play");
            string screen = screens[1];

            Assert.Contains("*3. Talk of the Town | Talk", screen);
            Assert.Contains("Player: Talk of the Town | pause.png", screen);
            Assert.Contains("Playing: " + StreamOf(device, 5) + "\n", screen);
            Assert.Contains("Notification: Recommend | Talk of the Town | Pause, Close", screen);
            Assert.Contains("Wi-Fi lock held: 1\n", screen);
            // The asserts expect the Wi-Fi lock line once playback starts, and none on the screen
            // after the "play" command.
            Assert.DoesNotContain("Wi-Fi lock", screens[2]);
            Assert.Equal(new[] { 1, 5 }, RecentIds(device));
        }
    }
}
