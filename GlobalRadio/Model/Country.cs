/*
 * Builds a fixed, in-memory list of countries. Each entry pairs a display title with the file name
 * of a PNG image and gets a sequential integer ID. GetCountries is the only producer: it creates a
 * fresh list on each call and numbers entries from a local counter that is bumped just before each
 * insertion, so IDs follow the order of the lines below. The class also carries SQLite mapping
 * attributes, so the same shape can be stored as a table row keyed by ID. No state is shared
 * between calls, and no call order is required.
 */
using System.Collections.Generic;

namespace GlobalRadio.Model
{
    /// <summary>
    /// A plain data record with three settable properties and one static factory. Nothing in it
    /// validates or normalises Title or SourceImage, so empty or null values are kept exactly as
    /// assigned.
    /// </summary>
    public class Country
    {
        /// <summary>
        /// Marks ID as the primary key and auto-increment column for SQLite table mapping.
        /// GetCountries does not rely on this: it sets every ID itself, counting up from 1.
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID { get; set; }
        /// <summary>
        /// Display name kept exactly as written below, including forms such as "Bahamas, The" and
        /// "Congo (DRC)" and non-ASCII letters as in "Côte d'Ivoire". Any sorting, search or
        /// comparison on Title works on these exact strings.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Bare PNG file name with no folder part, for example "afghanistan.png". It is not always
        /// derivable from Title: "Antigua and Barbuda" uses "antigua.png" and "United States" uses
        /// "united_states_of_america.png". Each name has to be kept in step with its image file by
        /// hand.
        /// </summary>
        public string SourceImage { get; set; }

        /// <summary>
        /// Returns a new list of 183 countries with IDs 1 through 183, in the order they are added.
        /// The list and every Country in it are created inside the call. A caller may therefore
        /// sort, filter or edit the result without affecting what the next call returns, at the
        /// cost of rebuilding all 183 objects each time.
        /// </summary>
        public static List<Country> GetCountries()
        {
            // Starts empty and only grows by Add, so its final Count equals the last ID handed
            // out, which is 183.
            List<Country> countries = new List<Country>();
            // The counter starts at 0 and is incremented before each Add, never after. The first
            // entry therefore gets 1, and an ID of 0 never appears in the result. Every entry
            // depends on this increment-then-add pairing: leaving out one increment would give two
            // neighbouring entries the same ID.
            int count = 0;
            count++;
            // First entry: count is 1 here, so Afghanistan gets ID 1. Each later entry's ID is its
            // one-based position in the list. Inserting a line anywhere before the end shifts the
            // ID of every later entry by one, and any ID kept from an earlier run would then name
            // a different country. Appending after the last entry leaves all existing IDs
            // unchanged.
            countries.Add(new Country { ID = count, Title = "Afghanistan", SourceImage = "afghanistan.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Albania", SourceImage = "albania.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Algeria", SourceImage = "algeria.png" });
            count++;
            // Most image names are the title in lower case with spaces turned into underscores, as
            // "american_samoa.png" here, with ID 4. The entries flagged further down are the ones
            // that depart from this pattern.
            countries.Add(new Country { ID = count, Title = "American Samoa", SourceImage = "american_samoa.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Andorra", SourceImage = "andorra.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Angola", SourceImage = "angola.png" });
            count++;
            // Here the image name is shortened from the title: "Antigua and Barbuda" maps to
            // "antigua.png", with ID 7.
            countries.Add(new Country { ID = count, Title = "Antigua and Barbuda", SourceImage = "antigua.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Argentina", SourceImage = "argentina.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Australia", SourceImage = "australia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Austria", SourceImage = "austria.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Azerbaijan", SourceImage = "azerbaijan.png" });
            count++;
            // Titles with a leading article put the article after a comma, as in "Bahamas, The"
            // (ID 12) and later "Gambia, The". The list is ordered by the main word, so Bahamas
            // sits among the other B entries.
            countries.Add(new Country { ID = count, Title = "Bahamas, The", SourceImage = "bahamas.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Bahrain", SourceImage = "bahrain.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Bangladesh", SourceImage = "bangladesh.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Barbados", SourceImage = "barbados.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Belarus", SourceImage = "belarus.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Belgium", SourceImage = "belgium.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Belize", SourceImage = "belize.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Benin", SourceImage = "benin.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Bolivia", SourceImage = "bolivia.png" });
            count++;
            // The image name drops the word "and": "Bosnia and Herzegovina" maps to
            // "bosnia_herzegovina.png", with ID 21.
            countries.Add(new Country { ID = count, Title = "Bosnia and Herzegovina", SourceImage = "bosnia_herzegovina.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Botswana", SourceImage = "botswana.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Brazil", SourceImage = "brazil.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Brunei", SourceImage = "brunei.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Bulgaria", SourceImage = "bulgaria.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Burkina Faso", SourceImage = "burkina_faso.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Burundi", SourceImage = "burundi.png" });
            count++;
            // Cabo Verde takes ID 28 because it is the 28th entry added, counting Afghanistan as
            // 1.
            countries.Add(new Country { ID = count, Title = "Cabo Verde", SourceImage = "cabo_verde.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Cambodia", SourceImage = "cambodia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Cameroon", SourceImage = "cameroon.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Canada", SourceImage = "canada.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Central African Republic", SourceImage = "central_african_republic.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Chile", SourceImage = "chile.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "China", SourceImage = "china.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Colombia", SourceImage = "colombia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Comoros", SourceImage = "comoros.png" });
            count++;
            // Two separate entries start with the word Congo. "Congo" gets ID 37 and "congo.png",
            // while "Congo (DRC)" gets ID 38 and "congo_democratic_republic_of.png". A match on
            // the first word of the title alone cannot tell them apart.
            countries.Add(new Country { ID = count, Title = "Congo", SourceImage = "congo.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Congo (DRC)", SourceImage = "congo_democratic_republic_of.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Costa Rica", SourceImage = "costa_rica.png" });
            count++;
            // This title holds non-ASCII letters, while its image name "cote_d_ivoire.png" uses
            // only ASCII letters and underscores; the apostrophe also becomes an underscore. The
            // source file has to be saved in an encoding that keeps these characters, or the
            // compiled Title text will differ from what is written here. ID 40.
            countries.Add(new Country { ID = count, Title = "Côte d'Ivoire", SourceImage = "cote_d_ivoire.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Croatia", SourceImage = "croatia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Cuba", SourceImage = "cuba.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Cyprus", SourceImage = "cyprus.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Czech Republic", SourceImage = "czech_republic.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Denmark", SourceImage = "denmark.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Dominica", SourceImage = "dominica.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Dominican Republic", SourceImage = "dominican_republic.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Ecuador", SourceImage = "ecuador.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Egypt", SourceImage = "egypt.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "El Salvador", SourceImage = "el_salvador.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Equatorial Guinea", SourceImage = "equatorial_guinea.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Estonia", SourceImage = "estonia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Ethiopia", SourceImage = "ethiopia.png" });
            count++;
            // "Fiji Islands" uses "fiji.png", with ID 54. As with Antigua, the file name keeps
            // only part of the title.
            countries.Add(new Country { ID = count, Title = "Fiji Islands", SourceImage = "fiji.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Finland", SourceImage = "finland.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "France", SourceImage = "france.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Gabon", SourceImage = "gabon.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Gambia, The", SourceImage = "gambia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Georgia", SourceImage = "georgia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Germany", SourceImage = "germany.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Ghana", SourceImage = "ghana.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Greece", SourceImage = "greece.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Grenada", SourceImage = "grenada.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Guatemala", SourceImage = "guatemala.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Guinea", SourceImage = "guinea.png" });
            count++;
            // Hyphens in titles become underscores in image names: "Guinea-Bissau" uses
            // "guinea_bissau.png", with ID 66. "Timor-Leste" follows the same rule further down.
            countries.Add(new Country { ID = count, Title = "Guinea-Bissau", SourceImage = "guinea_bissau.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Guyana", SourceImage = "guyana.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Haiti", SourceImage = "haiti.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Honduras", SourceImage = "honduras.png" });
            count++;
            // Written as one word, "HongKong", with "hongkong.png" and ID 70. A search for "Hong
            // Kong" with a space would not match this Title by plain string comparison.
            countries.Add(new Country { ID = count, Title = "HongKong", SourceImage = "hongkong.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Hungary", SourceImage = "hungary.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Iceland", SourceImage = "iceland.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "India", SourceImage = "india.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Indonesia", SourceImage = "indonesia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Iran", SourceImage = "iran.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Iraq", SourceImage = "iraq.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Ireland", SourceImage = "ireland.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Israel", SourceImage = "israel.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Italy", SourceImage = "italy.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Jamaica", SourceImage = "jamaica.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Japan", SourceImage = "japan.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Jordan", SourceImage = "jordan.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Kazakhstan", SourceImage = "kazakhstan.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Kenya", SourceImage = "kenya.png" });
            count++;
            // "Korea" (ID 85) points to "korea_south.png". "North Korea" is listed later under N
            // with "korea_north.png" (ID 122). The two share a "korea_" prefix only in their image
            // names, not at the start of their titles.
            countries.Add(new Country { ID = count, Title = "Korea", SourceImage = "korea_south.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Kosovo", SourceImage = "kosovo.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Kuwait", SourceImage = "kuwait.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Kyrgyzstan", SourceImage = "kyrgyzstan.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Laos", SourceImage = "laos.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Latvia", SourceImage = "latvia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Lebanon", SourceImage = "lebanon.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Lesotho", SourceImage = "lesotho.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Liberia", SourceImage = "liberia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Libya", SourceImage = "libya.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Liechtenstein", SourceImage = "liechtenstein.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Lithuania", SourceImage = "lithuania.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Luxembourg", SourceImage = "luxembourg.png" });
            count++;
            // "Macedonia, FYRO" uses the same comma style as the titles with articles. Its ID is
            // 98 and its image "macedonia.png".
            countries.Add(new Country { ID = count, Title = "Macedonia, FYRO", SourceImage = "macedonia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Madagascar", SourceImage = "madagascar.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Malawi", SourceImage = "malawi.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Malaysia", SourceImage = "malaysia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Maldives", SourceImage = "maldives.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Mali", SourceImage = "mali.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Malta", SourceImage = "malta.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Marshall Islands", SourceImage = "marshall_islands.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Mauritania", SourceImage = "mauritania.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Mauritius", SourceImage = "mauritius.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Mexico", SourceImage = "mexico.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Micronesia", SourceImage = "micronesia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Moldova", SourceImage = "moldova.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Monaco", SourceImage = "monaco.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Mongolia", SourceImage = "mongolia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Montenegro", SourceImage = "montenegro.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Morocco", SourceImage = "morocco.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Mozambique", SourceImage = "mozambique.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Namibia", SourceImage = "namibia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Nepal", SourceImage = "nepal.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Netherlands", SourceImage = "netherlands.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "New Zealand", SourceImage = "new_zealand.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Nicaragua", SourceImage = "nicaragua.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Nigeria", SourceImage = "nigeria.png" });
            count++;
            // Listed under N by its title, so its ID of 122 falls between Nigeria (121) and Norway
            // (123) rather than next to Korea's 85.
            countries.Add(new Country { ID = count, Title = "North Korea", SourceImage = "korea_north.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Norway", SourceImage = "norway.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Oman", SourceImage = "oman.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Pakistan", SourceImage = "pakistan.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Palestine", SourceImage = "palestine.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Panama", SourceImage = "panama.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Papua New Guinea", SourceImage = "papua_new_guinea.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Paraguay", SourceImage = "paraguay.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Peru", SourceImage = "peru.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Philippines", SourceImage = "philippines.png" });
            count++;
            // Puerto Rico is added between Philippines and Poland, so it gets ID 132 and Poland
            // gets 133. IDs follow this line order, not the alphabetical order of the titles. Code
            // that sorts by Title therefore sees a different sequence than code that sorts by ID.
            countries.Add(new Country { ID = count, Title = "Puerto Rico", SourceImage = "puerto_rico.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Poland", SourceImage = "poland.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Portugal", SourceImage = "portugal.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Qatar", SourceImage = "qatar.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Romania", SourceImage = "romania.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Russia", SourceImage = "russia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Rwanda", SourceImage = "rwanda.png" });
            count++;
            // The Saint entries use a shortened "st_" prefix in the image name. "Saint Kitts and
            // Nevis" maps to "st_kitts_nevis.png", which also drops "and"; its ID is 139.
            countries.Add(new Country { ID = count, Title = "Saint Kitts and Nevis", SourceImage = "st_kitts_nevis.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Saint Lucia", SourceImage = "st_lucia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Saint Vincent and the Grenadines", SourceImage = "st_vincent_the_grenadines.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Samoa", SourceImage = "samoa.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "San Marino", SourceImage = "san_marino.png" });
            count++;
            // The second title with accented letters, with ID 144. As with Côte d'Ivoire, the
            // accents do not appear in the image name "sao_tome_and_principe.png", which uses
            // plain ASCII letters.
            countries.Add(new Country { ID = count, Title = "São Tomé and Príncipe", SourceImage = "sao_tome_and_principe.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Saudi Arabia", SourceImage = "saudi_arabia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Senegal", SourceImage = "senegal.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Serbia", SourceImage = "serbia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Seychelles", SourceImage = "seychelles.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Sierra Leone", SourceImage = "sierra_leone.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Singapore", SourceImage = "singapore.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Slovakia", SourceImage = "slovakia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Slovenia", SourceImage = "slovenia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Solomon Islands", SourceImage = "solomon_islands.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "South Africa", SourceImage = "south_africa.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Spain", SourceImage = "spain.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Sri Lanka", SourceImage = "sri_lanka.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Suriname", SourceImage = "suriname.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Sweden", SourceImage = "sweden.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Switzerland", SourceImage = "switzerland.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Syria", SourceImage = "syria.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Taiwan", SourceImage = "taiwan.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Tajikistan", SourceImage = "tajikistan.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Tanzania", SourceImage = "tanzania.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Thailand", SourceImage = "thailand.png" });
            count++;
            // Another hyphenated title: "Timor-Leste" becomes "timor_leste.png", with ID 165.
            countries.Add(new Country { ID = count, Title = "Timor-Leste", SourceImage = "timor_leste.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Togo", SourceImage = "togo.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Trinidad and Tobago", SourceImage = "trinidad_and_tobago.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Tunisia", SourceImage = "tunisia.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Turkey", SourceImage = "turkey.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Turkmenistan", SourceImage = "turkmenistan.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Uganda", SourceImage = "uganda.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Ukraine", SourceImage = "ukraine.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "United Kingdom", SourceImage = "united_kingdom.png" });
            count++;
            // "United States" (ID 174) uses the longer form "united_states_of_america.png". This
            // is the reverse of Antigua, where the image name is shorter than the title.
            countries.Add(new Country { ID = count, Title = "United States", SourceImage = "united_states_of_america.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Uruguay", SourceImage = "uruguay.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Uzbekistan", SourceImage = "uzbekistan.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Vanuatu", SourceImage = "vanuatu.png" });
            count++;
            // Follows the usual rule of lower case with underscores for spaces: "Vatican City"
            // becomes "vatican_city.png", with ID 178.
            countries.Add(new Country { ID = count, Title = "Vatican City", SourceImage = "vatican_city.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Venezuela", SourceImage = "venezuela.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Vietnam", SourceImage = "vietnam.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Yemen", SourceImage = "yemen.png" });
            count++;
            countries.Add(new Country { ID = count, Title = "Zambia", SourceImage = "zambia.png" });
            count++;
            // Last entry: count reaches 183 here, so Zimbabwe gets ID 183, the highest in the
            // list. A new country added after it would take 184 without changing any earlier ID.
            countries.Add(new Country { ID = count, Title = "Zimbabwe", SourceImage = "zimbabwe.png" });
            // The result is returned as a mutable List, so callers can change it. Because it is
            // rebuilt on every call, those changes last only as long as the caller holds this
            // particular instance.
            return countries;
        }
    }
}
