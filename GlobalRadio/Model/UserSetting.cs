/*
 * The settings row. DataUserSettingAccess reads the first row and saves by ID, where an ID of zero
 * means the row is inserted.
 */
using SQLite;

namespace GlobalRadio.Model
{
    public class UserSetting
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string country { get; set; }

        public bool autodetected { get; set; }

        public bool isRated { set; get; }

        public int countplayedSt { set; get; }

        public string dbVersion { set; get; }
    }
}
