/*
 * Lists every DbVersion row from the SQLite file at the given path, using its own separate async
 * connection.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using GlobalRadio.Model;
using SQLite;

namespace GlobalRadio.Data
{
    public class DbVersionAccess
    {
        private readonly SQLiteAsyncConnection database;

        public DbVersionAccess(string dbPath)
        {
            database = new SQLiteAsyncConnection(dbPath, true);
        }

        public Task<List<DbVersion>> GetListdbVersion()
        {
            return database.Table<DbVersion>().ToListAsync();
        }
    }
}
