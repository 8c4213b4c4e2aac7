/*
 * Exercises the two data classes directly on throwaway SQLite files: DataAccess for the station
 * catalogue, and DataUserSettingAccess for recent stations, favourites and the settings row. Each
 * helper opens a sqlite-net connection, creates the tables (and for stations inserts the rows),
 * and disposes it before the data class gets the path, so the schema and rows are on disk when the
 * queries run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GlobalRadio.Data;
using GlobalRadio.Model;
using SQLite;
using Xunit;

namespace GlobalRadio.Tests
{
    // The rules the station lists and the user's lists rest on, on SQLite files that the tests make.
    public class DataAccessTests
    {
        /// <summary>
        /// The Guid in its "N" form gives a unique name on each call, so no two tests or runs share
        /// a database.
        /// </summary>
        static string NewFile()
        {
            return Path.Combine(Path.GetTempPath(), "gr-" + Guid.NewGuid().ToString("N") + ".db3");
        }

        /// <summary>
        /// The id tests expect keys to follow the order given here: the first row 1, the second 2,
        /// and so on.
        /// </summary>
        static DataAccess Stations(params Station[] rows)
        {
            string path = NewFile();
            using (var db = new SQLiteConnection(path, true))
            {
                db.CreateTable<Station>();
                db.InsertAll(rows);
            }
            return new DataAccess(path);
        }

        static Station St(string title, string genre, string country)
        {
            return new Station { Title = title, Genre = genre, Country = country, Source = "", Image_data = new byte[0] };
        }

        static DataUserSettingAccess UserFile()
        {
            string path = NewFile();
            using (var db = new SQLiteConnection(path, true))
            {
                db.CreateTable<UserSetting>();
                db.CreateTable<RecentStation>();
                db.CreateTable<FavoriteStation>();
            }
            return new DataUserSettingAccess(path);
        }

        [Fact]
        public async Task GenreMatchesAnywhereAndCountrySplitsTheList()
        {
            // Music sits at the start of one genre, alone in another and at the end of a third, so
            // all three match; two of them are in Vietnam.
            DataAccess db = Stations(St("A", "Pop Music", "Vietnam"), St("B", "Music", "France"),
                St("C", "News", "Vietnam"), St("D", "Music Talk", "Vietnam"));

            List<Station> local = await db.GetTopItemsByCountryGenreAsync(100, "Vietnam", "Music");
            List<Station> others = await db.GetTopItemsByNotCountryGenreAsync(100, "Vietnam", "Music");

            Assert.Equal(new[] { "A", "D" }, local.Select(x => x.Title));
            Assert.Equal(new[] { "B" }, others.Select(x => x.Title));
            Assert.Single(await db.GetTopItemsByCountryGenreAsync(1, "Vietnam", "Music"));
            Assert.Equal(3, (await db.GetTopItemsByGenreAsync(100, "Music")).Count);
            Assert.Equal(3, (await db.GetTopItemsByCountryAsync(100, "Vietnam")).Count);
            Assert.Empty(await db.GetTopItemsByCountryAsync(100, "Peru"));
        }

        [Fact]
        public async Task SearchMatchesNameOrCountryInsideAndOutsideTheUsersCountry()
        {
            DataAccess db = Stations(St("Jazz FM", "Music", "France"), St("Radio Paris", "News", "France"),
                St("Jazz 24", "Music", "United States"), St("Frankly", "Talk", "Vietnam"));

            // Terms are given in upper case: JAZZ matches Jazz FM and Jazz 24, while the
            // lower-case jazz further down matches no row.
            Assert.Equal(new[] { "Jazz FM" }, (await db.GetListStationLikeNameByCountryAndCount(100, "France", "JAZZ")).Select(x => x.Title));
            Assert.Equal(new[] { "Jazz 24" }, (await db.GetListStationLikeNameByNotCountryAndCount(100, "France", "JAZZ")).Select(x => x.Title));
            // FRAN matches the country name France, so both French stations count; no station
            // outside France has a country containing FRAN.
            Assert.Equal(2, (await db.GetListStationLikeCountryByCountryAndCount(100, "France", "FRAN")).Count);
            Assert.Empty(await db.GetListStationLikeCountryByNotCountryAndCount(100, "France", "FRAN"));
            Assert.Single(await db.GetListStationLikeNameByNotCountryAndCount(100, "Peru", "JAZZ 2"));
            Assert.Empty(await db.GetListStationLikeNameByCountryAndCount(100, "France", "jazz"));
            // Several stations lie outside Peru, but a count of 1 keeps the result to one row.
            Assert.Single(await db.GetListStationLikeCountryByNotCountryAndCount(1, "Peru", "A"));
        }

        [Fact]
        public async Task StationsAreFoundByIdList()
        {
            DataAccess db = Stations(St("A", "Music", "France"), St("B", "News", "France"), St("C", "Talk", "Peru"));

            // Id 9 has no row and is skipped; titles are sorted before comparing, so the order of
            // the result is not checked.
            Assert.Equal(new[] { "A", "C" }, (await db.GetListStationByListId(new List<int> { 3, 1, 9 })).Select(x => x.Title).OrderBy(x => x));
            Assert.Empty(await db.GetListStationByListId(new List<int>()));
            Assert.Equal("B", (await db.GetStationByIdStation(2)).Title);
            Assert.Null(await db.GetStationByIdStation(9));
        }

        [Fact]
        public async Task RecentListIsNewestFirstAndTheOldestIsFound()
        {
            DataUserSettingAccess db = UserFile();
            DateTime now = DateTime.Now;
            // Stations are saved out of time order: 1 at two hours ago, 2 at one hour ago, 3 at
            // three hours ago.
            await db.SaveRecentStationAsync(new RecentStation { IdStation = 1, LastPlayed = now.AddHours(-2) });
            var second = new RecentStation { IdStation = 2, LastPlayed = now.AddHours(-1) };
            await db.SaveRecentStationAsync(second);
            await db.SaveRecentStationAsync(new RecentStation { IdStation = 3, LastPlayed = now.AddHours(-3) });

            // Saving the same object again must update its row: the count stays 3, and station 2,
            // now the newest, moves to the front, giving 2, 1, 3, while GetLastRecentStation
            // returns the oldest, 3.
            second.LastPlayed = now;
            await db.SaveRecentStationAsync(second);

            Assert.Equal(new[] { 2, 1, 3 }, (await db.GetListRecentStation()).Select(x => x.IdStation));
            Assert.Equal(3, (await db.GetLastRecentStation()).IdStation);
            Assert.Equal(3, await db.GetCountRecentStation());
            // The stored time must read back equal to DateTime.Now, to the tick.
            Assert.Equal(now, (await db.GetRecentStationByIdStation(2)).LastPlayed);
        }

        [Fact]
        public async Task FavouriteIsSavedFoundByStationIdAndDeleted()
        {
            DataUserSettingAccess db = UserFile();
            var fav = new FavoriteStation { IdStation = 5238 };
            await db.SaveFavoriteStationAsync(fav);

            FavoriteStation found = await db.GetFavoriteStationByIdStation(5238);
            Assert.NotNull(found);
            // Looking up by the row's own ID finds nothing, which shows the lookup matches
            // IdStation, not the key.
            Assert.Null(await db.GetFavoriteStationByIdStation(fav.ID));

            await db.DeleteFavoriteStation(fav);
            Assert.Null(await db.GetFavoriteStationByIdStation(5238));
            Assert.Empty(await db.GetListFavoriteStation());
        }

        [Fact]
        public async Task UserSettingIsNullUntilSavedThenUpdatedInPlace()
        {
            DataUserSettingAccess db = UserFile();
            Assert.Null(await db.GetUserSetting());

            var us = new UserSetting { country = "Vietnam", dbVersion = "GlobalRadio.db3" };
            await db.SaveUserSettingAsync(us);
            us.countplayedSt = 7;
            us.isRated = true;
            // The second save changes fields of the same object; GetListUserSetting then holding a
            // single row shows it updated rather than inserted.
            await db.SaveUserSettingAsync(us);

            UserSetting read = await db.GetUserSetting();
            Assert.Equal(("Vietnam", 7, true, "GlobalRadio.db3"), (read.country, read.countplayedSt, read.isRated, read.dbVersion));
            Assert.Single(await db.GetListUserSetting());
        }
    }
}
