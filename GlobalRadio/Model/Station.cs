/*
 * The station row that DataAccess queries. Country is matched exactly, Genre and Title by
 * substring, and Image_data holds raw bytes.
 */
using SQLite;

namespace GlobalRadio.Model
{
    public class Station
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string Title { get; set; }

        public string Genre { get; set; }

        public string Description { get; set; }

        public string Country { get; set; }

        public string Source { get; set; }

        public byte[] Image_data { get; set; }
    }
}
