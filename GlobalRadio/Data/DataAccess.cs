/*
 * Reads and writes the Station table of one SQLite file through sqlite-net's async connection.
 * Each method builds a single query or command and returns its task without awaiting it, so
 * callers await the result and see any failure there. The filtered lookups combine an exact
 * Country test, a substring test on Genre, Title or Country, and a row cap through Take. None of
 * them orders rows, so SQLite decides which rows fall inside the cap.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using GlobalRadio.Model;
using SQLite;

namespace GlobalRadio.Data
{
    public class DataAccess
    {
        private readonly SQLiteAsyncConnection database;

        public DataAccess(string dbPath)
        {
            // The true argument tells sqlite-net to store DateTime values as ticks.
            database = new SQLiteAsyncConnection(dbPath, true);
        }

        public Task<List<Station>> GetItemsAsync()
        {
            return database.Table<Station>().ToListAsync();
        }
        public Task<Station> GetStationByIdStation(int idStation)
        {
            // Yields null when no station has that ID.
            return database.Table<Station>().Where(x => x.ID == idStation).FirstOrDefaultAsync();
        }

        public Task<List<Station>> GetTopItemsAsync(int count)
        {
            return database.Table<Station>().Take(count).ToListAsync();
        }

        public Task<List<Station>> GetListStationByListId(List<int> ltId)
        {
            // The id list is expanded into an SQL IN test, so rows come back in table order and
            // not necessarily in the order of ltId.
            return database.Table<Station>().Where(x => ltId.Contains(x.ID)).ToListAsync();
        }

        public Task<List<Station>> GetTopItemsByGenreAsync(int count, string genre)
        {
            // The genre matches anywhere inside Genre, e.g. genre "Rock" matches a Genre of
            // "Classic Rock".
            return database.Table<Station>().Where(x => x.Genre.Contains(genre)).Take(count).ToListAsync();
        }

        public Task<List<Station>> GetTopItemsByCountryGenreAsync(int count, string country, string genre)
        {
            return database.Table<Station>().Where(x => x.Genre.Contains(genre) && x.Country == country).Take(count).ToListAsync();
        }

        public Task<List<Station>> GetTopItemsByNotCountryGenreAsync(int count, string country, string genre)
        {
            // Rows whose Country is null fail both this test and the equality test in the method
            // above, because SQL comparisons with null are never true.
            return database.Table<Station>().Where(x => x.Genre.Contains(genre) && x.Country != country).Take(count).ToListAsync();
        }

        public Task<List<Station>> GetListStationLikeNameByCountryAndCount(int count, string country, string filter)
        {
            // The title is upper-cased in SQL before the substring test, e.g. "Jazz FM" becomes
            // "JAZZ FM" and matches the filter "JAZZ".
            return database.Table<Station>().Where(x => x.Country == country && x.Title.ToUpper().Contains(filter)).Take(count).ToListAsync();
        }
        public Task<List<Station>> GetListStationLikeCountryByCountryAndCount(int count, string country, string filter)
        {
            return database.Table<Station>().Where(x => x.Country == country && x.Country.ToUpper().Contains(filter)).Take(count).ToListAsync();
        }

        public Task<List<Station>> GetListStationLikeNameByNotCountryAndCount(int count, string country, string filter)
        {
            return database.Table<Station>().Where(x => x.Country != country && x.Title.ToUpper().Contains(filter)).Take(count).ToListAsync();
        }
        public Task<List<Station>> GetListStationLikeCountryByNotCountryAndCount(int count, string country, string filter)
        {
            return database.Table<Station>().Where(x => x.Country != country && x.Country.ToUpper().Contains(filter)).Take(count).ToListAsync();
        }

        public Task<List<Station>> GetTopItemsByCountryAsync(int count, string country)
        {
            return database.Table<Station>().Where(x => x.Country == country).Take(count).ToListAsync();
        }

        public Task<List<Station>> GetItemsNotDoneAsync()
        {
            return database.QueryAsync<Station>("SELECT * FROM [Station] WHERE [Done] = 0");
        }

        public Task<Station> GetItemAsync(int id)
        {
            return database.Table<Station>().Where(i => i.ID == id).FirstOrDefaultAsync();
        }

        public Task<int> SaveItemAsync(Station item)
        {
            // An ID of zero marks a row that is not yet stored, because the AutoIncrement key is
            // assigned on insert. The returned int is the number of affected rows.
            if (item.ID != 0)
            {
                return database.UpdateAsync(item);
            }
            else
            {
                return database.InsertAsync(item);
            }
        }

        public Task<int> DeleteItemAsync(Station item)
        {
            // The delete is matched on the primary key, so only ID has to be set on item.
            return database.DeleteAsync(item);
        }
    }
}
