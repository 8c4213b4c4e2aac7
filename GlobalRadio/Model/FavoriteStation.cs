/*
 * Refers to a Station through IdStation and has its own auto-assigned ID.
 */
using SQLite;

namespace GlobalRadio.Model
{
    public class FavoriteStation
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public int IdStation { get; set; }
    }
}
