/*
 * Shows a list of countries, selects and scrolls to the user's saved country, and on a row's
 * button click asks the main page to load by that country's title. The list is built once in the
 * constructor through Load, and the click handler looks countries up in the same lCountries field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobalRadio.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GlobalRadio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Global : ContentView
    {
        public List<Country> lCountries = new List<Country>();
        public Global()
        {
            InitializeComponent();
            Load();
        }

        public void Load()
        {
            lCountries = Country.GetCountries();

            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    foreach (Country country in lCountries)
                    {
                        // On iOS and UWP the image path gets an Icons folder prefix; other
                        // platforms keep the path as returned.
                        country.SourceImage = "Icons/" + country.SourceImage;
                    }
                    break;
                case Device.UWP:
                    foreach (Country country in lCountries)
                    {
                        country.SourceImage = "Icons/" + country.SourceImage;
                    }
                    break;
            }

            lvCountries.ItemsSource = lCountries;

            // Matches on Title against the user's stored country; with no match nothing is
            // selected.
            Country userCountry = lCountries.FirstOrDefault(x => x.Title == App.us.country);

            if (userCountry != null)
            {
                lvCountries.SelectedItem = userCountry;
            }

            if (lvCountries.SelectedItem != null)
            {
                // Scrolls without animation.
                lvCountries.ScrollTo(lvCountries.SelectedItem, ScrollToPosition.MakeVisible, false);
            }
        }

        public string UppercaseFirst(string s)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            // Return char and concat substring.
            char[] letters = s.ToCharArray();
            // Only the first character changes, e.g. "spain" becomes "Spain".
            letters[0] = char.ToUpper(letters[0]);
            return new string(letters);
        }

        public void Button_Clicked(object sender, EventArgs e)
        {
            // The country ID is read from the first child Label of the button's parent Grid, so
            // that text must parse as an integer.
            int idCountryCur = Convert.ToInt32(((Label)((Grid)((Element)sender).Parent).Children.ElementAt(0)).Text);
            ((MainPage)Application.Current.MainPage).LoadByCountry(UppercaseFirst(lCountries.FirstOrDefault(x => x.ID == idCountryCur).Title));
        }
    }
}
