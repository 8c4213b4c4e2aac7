/*
 * An entry for a recently played station, keyed by IdStation, which copies the station's title,
 * genre, description, source and image bytes. LastPlayed drives the newest-first and oldest-first
 * queries in DataUserSettingAccess.
 */
using System;
using SQLite;


namespace GlobalRadio.Model
{
    public class RecentStation
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public int IdStation { get; set; }

        public DateTime LastPlayed { get; set; }

        public string Title { get; set; }

        public string Genre { get; set; }

        public string Description { get; set; }

        public string Source { get; set; }

        public byte[] Image_data { get; set; }

        public bool IsFavorite { set; get; }
    }
}
