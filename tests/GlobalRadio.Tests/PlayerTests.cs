/*
 * Checks the player bar, like buttons, notification actions and background handling through the
 * screens the launcher prints, with some tests making several starts on one device folder and
 * reading its user database directly. Classic Hits 101, station 1, is what a fresh device shows in
 * the player bar.
 */
using System.Linq;
using GlobalRadio.Model;
using SQLite;
using Xunit;
using static GlobalRadio.Tests.Launcher;

namespace GlobalRadio.Tests
{
    // Jobs 8 (the button), 9, 10 and 11: the player bar, likes, the notification, the app in the background.
    public class PlayerTests
    {
        [Fact]
        public void PlayButtonStopsAndStartsAndIsIgnoredWithNoList()
        {
            string device = NewDevice();
            // On a fresh device the first play tap stops the stream and the second starts it
            // again, so screens[1] shows play.png and no stream, and screens[2] shows pause.png
            // and station 1's stream.
            var screens = Start(device, null, "play", "play");

            Assert.Contains("Player: Classic Hits 101 | play.png\n", screens[1]);
            Assert.DoesNotContain("Playing:", screens[1]);
            Assert.DoesNotContain("Animating", screens[1]);
            Assert.Contains("Notification: Recommend | Classic Hits 101 | Play, Close", screens[1]);
            Assert.Contains("Player: Classic Hits 101 | pause.png\n", screens[2]);
            Assert.Contains("Playing: " + StartAndPlayTests.StreamOf(device, 1), screens[2]);
            Assert.Equal(1, Setting(device).countplayedSt);

            using (SQLiteConnection db = UserFile(device))
            {
                db.DeleteAll<RecentStation>();
            }
            // With the recent list emptied, the bar shows no station, and a play tap neither plays
            // nor adds to the count.
            string screen = Start(device, null, "play").Last();
            Assert.Contains("Title: Recent\nPlayer:  | play.png\n", screen);
            Assert.DoesNotContain("Playing:", screen);
            Assert.Equal(1, Setting(device).countplayedSt);
        }

        [Fact]
        public void LikeThenUnlikeSavesAndDeletesTheFavourite()
        {
            string device = NewDevice();
            // The taps give screens 1 to 5 in order; after the unlike on Favorite, the row stays
            // listed with notlike.png until the page is opened again at screens[5].
            var screens = Start(device, null, "button 2", "menu Favorite", "button 1", "menu Recent", "menu Favorite");

            Assert.Contains(" 2. City News Radio | News | like.png", screens[1]);
            Assert.Contains("Title: Favorite\n 1. City News Radio | News | like.png\nPlayer", screens[2]);
            Assert.Contains(" 1. City News Radio | News | notlike.png", screens[3]);
            Assert.Contains("Title: Favorite\nPlayer", screens[5]);
            using (SQLiteConnection db = UserFile(device))
            {
                Assert.Empty(db.Table<FavoriteStation>().ToList());
            }

            // Talk of the Town is row 3 of Recommend; its favourite row holds station id 5, and
            // the like still shows after a restart.
            Start(device, null, "menu Recommend", "button 3");
            using (SQLiteConnection db = UserFile(device))
            {
                Assert.Equal(5, db.Table<FavoriteStation>().Single().IdStation);
            }
            Assert.Contains(" 3. Talk of the Town | Talk | like.png", Start(device, null, "menu Recommend").Last());
        }

        [Fact]
        public void NotificationButtonsActOnThePlayerAndThePlayerBar()
        {
            string device = NewDevice();
            var screens = Start(device, null, "notification Pause", "notification Play", "notification Close");

            // After Pause the notification offers Play; after Play it offers Pause again; and
            // Close leaves the player line as the last line of the screen, so nothing plays and no
            // notification remains.
            Assert.Contains("Player: Classic Hits 101 | play.png\nNotification: Recommend | Classic Hits 101 | Play, Close", screens[1]);
            Assert.Contains("Player: Classic Hits 101 | pause.png\nAnimating: TranslateAnimation, RotateAnimation\nPlaying: " + StartAndPlayTests.StreamOf(device, 1)
                + "\nNotification: Recommend | Classic Hits 101 | Pause, Close", screens[2]);
            Assert.EndsWith("Player: Classic Hits 101 | play.png\n", screens[3]);
        }

        [Fact]
        public void BackgroundCancelsTheAnimationsAndForegroundResumesThemWhilePlaying()
        {
            // home leaves the stream playing but stops both animations; open brings them back.
            var screens = Start(NewDevice(), null, "home", "open");

            Assert.Contains("Animating: TranslateAnimation, RotateAnimation\nPlaying:", screens[0]);
            Assert.Contains("Player: Classic Hits 101 | pause.png\nPlaying:", screens[1]);
            Assert.Contains("Animating: TranslateAnimation, RotateAnimation\nPlaying:", screens[2]);
        }
    }
}
