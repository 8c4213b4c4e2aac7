/*
 * Checks the station lists reached from the menu, the Global country list and search, comparing
 * only the station names in each list. Rows reduces a screen to those names in order, so each
 * assertion checks which stations appear and how they are ordered, not icons or categories. Button
 * numbers for countries come from their 1-based position in Country.GetCountries(), so those
 * assertions follow the list's order.
 */
using System.Linq;
using GlobalRadio.Model;
using Xunit;
using static GlobalRadio.Tests.Launcher;

namespace GlobalRadio.Tests
{
    // Jobs 4, 5 and 6: the station lists from the menu, Global, and search.
    public class StationListTests
    {
        static string Rows(string screen)
        {
            // A row line has a space or '*' marker and then a digit, for example "*1. Classic Hits
            // 101 | Music | notlike.png", which gives "Classic Hits 101". A country row such as "
            // 1. Afghanistan" has no " | ", so the whole name is kept. Titles and player lines
            // fail the digit test, and a list with no rows yields "".
            return string.Join("; ", screen.Split('\n').Where(l => l.Length > 3 && char.IsDigit(l[1])).Select(l => l.Substring(l.IndexOf(". ") + 2).Split(" | ")[0]));
        }

        [Fact]
        public void MenuListsPutTheUsersCountryFirst()
        {
            string device = NewDevice();
            // Each menu command adds one screen, so screens[1] is Local and screens[8] is
            // Favorite.
            var screens = StartIn(device, null, "fr_FR.UTF-8", "menu Local", "menu Music", "menu News", "menu Talk", "menu Sports", "menu Recommend", "menu Recent", "menu Favorite");

            Assert.Equal("Jazz Cafe; Info Paris", Rows(screens[1]));
            Assert.Equal("Jazz Cafe; Classic Hits 101; Hanoi Music FM; Country Roads", Rows(screens[2]));
            Assert.Equal("Info Paris; City News Radio; Saigon News", Rows(screens[3]));
            Assert.Equal("Talk of the Town; Berlin Talk; World Talk", Rows(screens[4]));
            Assert.Equal("Sport Live UK; Tokyo Sports Radio; Game Day Sports", Rows(screens[5]));
            Assert.Equal("Classic Hits 101; City News Radio; Talk of the Town; Jazz Cafe; Info Paris; Sport Live UK; World Talk", Rows(screens[6]));
            // Recent already holds the station autoplayed at first start, while Favorite is empty
            // on a fresh device.
            Assert.Equal("Classic Hits 101", Rows(screens[7]));
            Assert.Equal("", Rows(screens[8]));
            Assert.Contains("Title: Favorite", screens[8]);

            string local = StartIn(NewDevice(), null, "es_ES.UTF-8", "menu Local").Last();
            Assert.Contains("Title: Local", local);
            // Under es_ES, Local lists the same first five names in the same order as the "united"
            // search in the last test.
            Assert.Equal("Classic Hits 101; City News Radio; Talk of the Town; Country Roads; Game Day Sports", Rows(local));
        }

        [Fact]
        public void GlobalListsTheCountriesAndADetailButtonOpensOneCountry()
        {
            var countries = Country.GetCountries();
            // FindIndex is zero-based while the screen numbers rows from 1, hence the + 1. A
            // missing title would give -1 + 1 = 0.
            int vietnam = countries.FindIndex(c => c.Title == "Vietnam") + 1;
            int unitedStates = countries.FindIndex(c => c.Title == "United States") + 1;

            var screens = Start(NewDevice(), null, "menu Global", "button " + vietnam);

            Assert.Contains("Title: Global\n 1. Afghanistan\n", screens[1]);
            // The '*' marks the selected row, so with no locale given the asserts expect United
            // States to be selected.
            Assert.Contains($"*{unitedStates}. United States\n", screens[1]);
            Assert.Contains(" 183. Zimbabwe\n", screens[1]);
            Assert.Equal("american_samoa.png", countries.Single(c => c.Title == "American Samoa").SourceImage);
            Assert.Contains("Title: Vietnam\n", screens[2]);
            Assert.Equal("Hanoi Music FM; Saigon News", Rows(screens[2]));
        }

        [Fact]
        public void SearchFindsByNameThenByCountryInTheUsersCountryFirst()
        {
            // Each search adds one screen: "sports" matches names, "viet" and "united" match
            // countries, and the bare "search" is the fourth screen.
            var screens = Start(NewDevice(), null, "search sports", "search viet", "search united", "search");

            Assert.Contains("Title: Found stations", screens[1]);
            Assert.Equal("Game Day Sports; Tokyo Sports Radio", Rows(screens[1]));
            Assert.Equal("Hanoi Music FM; Saigon News", Rows(screens[2]));
            Assert.Equal("Classic Hits 101; City News Radio; Talk of the Town; Country Roads; Game Day Sports; Sport Live UK; World Talk", Rows(screens[3]));
            // The bare search is expected to show the same rows as the previous "united" search.
            Assert.Equal(Rows(screens[3]), Rows(screens[4]));
        }
    }
}
