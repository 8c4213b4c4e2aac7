/*
 * Holds two strings that DbVersionAccess reads; it declares no primary key.
 */
namespace GlobalRadio.Model
{
    public class DbVersion
    {
        public string version { get; set; }
        public string listRecomStation { get; set; }
    }
}
