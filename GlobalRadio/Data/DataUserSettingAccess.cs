/*
 * Handles the per-user tables: recently played stations, favorite stations and the settings row,
 * all in the SQLite file at the given path. Recent and favorite rows point to a station only
 * through IdStation, and the station data itself is read through DataAccess. The Save methods
 * choose insert or update from ID, while the Add, Update and Delete methods each issue their one
 * command directly.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using GlobalRadio.Model;
using SQLite;

namespace GlobalRadio.Data
{
    public class DataUserSettingAccess
    {
        private readonly SQLiteAsyncConnection database;

        public DataUserSettingAccess(string dbPath)
        {
            // Storing DateTime values as ticks makes ordering by LastPlayed a numeric sort that
            // follows time order.
            database = new SQLiteAsyncConnection(dbPath, true);
        }

        public Task<List<RecentStation>> GetListRecentStation()
        {
            // Returns every entry, with the most recently played first.
            return database.Table<RecentStation>().OrderByDescending(x => x.LastPlayed).ToListAsync();
        }

        public Task<List<UserSetting>> GetListUserSetting()
        {
            return database.Table<UserSetting>().ToListAsync();
        }

        public Task<int> GetCountRecentStation()
        {
            return database.Table<RecentStation>().CountAsync();
        }

        public Task<RecentStation> GetLastRecentStation()
        {
            // Returns the entry played longest ago. Unlike the FirstOrDefault lookups, this fails
            // instead of returning null when the table is empty.
            return database.Table<RecentStation>().OrderBy(x => x.LastPlayed).FirstAsync();
        }

        public Task<List<FavoriteStation>> GetTopFavoriteStation(int count)
        {
            // There is no ordering, so SQLite decides which favorites fall within count.
            return database.Table<FavoriteStation>().Take(count).ToListAsync();
        }

        public Task<List<FavoriteStation>> GetListFavoriteStation()
        {
            return database.Table<FavoriteStation>().ToListAsync();
        }

        public Task<RecentStation> GetRecentStationByIdStation(int idStation)
        {
            // Null means no recent entry exists for that station.
            return database.Table<RecentStation>().Where(x => x.IdStation == idStation).FirstOrDefaultAsync();
        }

        public Task<int> SaveRecentStationAsync(RecentStation item)
        {
            if (item.ID != 0)
            {
                return database.UpdateAsync(item);
            }
            else
            {
                return database.InsertAsync(item);
            }
        }

        public Task<int> AddNewRecentStation(RecentStation item)
        {
            // Issues an insert whatever the ID is. SaveRecentStationAsync is the method that
            // chooses between insert and update.
            return database.InsertAsync(item);
        }

        public Task<int> UpdateRecentStation(RecentStation item)
        {
            return database.UpdateAsync(item);
        }

        public Task<int> DeleteRecentStation(RecentStation item)
        {
            return database.DeleteAsync(item);
        }

        public Task<FavoriteStation> GetFavoriteStationByIdStation(int idStation)
        {
            // Null when the station is not stored as a favorite.
            return database.Table<FavoriteStation>().Where(x => x.IdStation == idStation).FirstOrDefaultAsync();
        }

        public Task<int> AddNewFavoriteStation(FavoriteStation item)
        {
            return database.InsertAsync(item);
        }

        public Task<int> AddNewUserSetting(UserSetting item)
        {
            return database.InsertAsync(item);
        }

        public Task<int> DeleteFavoriteStation(FavoriteStation item)
        {
            return database.DeleteAsync(item);
        }

        public Task<int> SaveFavoriteStationAsync(FavoriteStation item)
        {
            if (item.ID != 0)
            {
                return database.UpdateAsync(item);
            }
            else
            {
                return database.InsertAsync(item);
            }
        }

        public Task<UserSetting> GetUserSetting()
        {
            // Reads only the first settings row and yields null before any row has been saved.
            return database.Table<UserSetting>().FirstOrDefaultAsync();
        }

        public Task<int> SaveUserSettingAsync(UserSetting item)
        {
            // An ID of zero means the row is new and gets its key when it is inserted.
            if (item.ID != 0)
            {
                return database.UpdateAsync(item);
            }
            else
            {
                return database.InsertAsync(item);
            }
        }
    }
}
