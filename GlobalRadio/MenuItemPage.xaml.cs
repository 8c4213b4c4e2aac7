/*
 * Fills one station list for a menu section and turns taps on its rows into playback and favorite
 * changes. The constructor binds a fresh MenuItemPageViewModel to obserStations and picks a loader
 * by section title. The loaders clear ObStationsPlus, query App.Database, wrap every Station as a
 * StationPlus with a like glyph taken from App.ltFavoriteSt, and then call ChangeListView, which
 * restores or seeds the selection. Selecting a row copies it into the shared App.stplCur and
 * App.stplCurTmp and asks the platform IPlayMedia service to prepare playback, while the like
 * button flips the glyph and keeps App.ltFavoriteSt and App.DataUserSetting in step. Image strings
 * are bare file names on Android and sit under "Icons/" elsewhere, and the comparisons depend on
 * that exact form.
 */
using GlobalRadio.Model;
using GlobalRadio.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using System.IO;
using System.Collections.ObjectModel;
using Plugin.Connectivity;

namespace GlobalRadio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuItemPage : ContentView
    {

        /// <summary>
        /// Only builds the XAML and sets no BindingContext on obserStations, so the loaders below,
        /// which cast that context to MenuItemPageViewModel, need the other constructor.
        /// </summary>
        public MenuItemPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// ItemTitle picks where the stations come from. The note is passed on for "Recent", for
        /// "Found stations" as the search text, and for any unlisted title as the country name. The
        /// loaders are async void, so this constructor returns before the list is filled, and their
        /// exceptions cannot be caught here.
        /// </summary>
        public MenuItemPage(string ItemTitle, string note = null)
        {
            InitializeComponent();
            // Must come before the switch, because every loader reads this BindingContext back and
            // clears its ObStationsPlus.
            obserStations.BindingContext = new MenuItemPageViewModel();
            switch (ItemTitle)
            {
                case "Recent":
                    LoadRecentStation(note);
                    break;
                case "Recommend":
                    LoadRecommendStation();
                    break;
                case "Favorite":
                    LoadFavoriteStation();
                    break;
                case "News":
                    LoadByGenre("News");
                    break;
                case "Music":
                    LoadByGenre("Music");
                    break;
                case "Talk":
                    LoadByGenre("Talk");
                    break;
                case "Sports":
                    LoadByGenre("Sports");
                    break;
                case "Found stations":
                    LoadByFilter(note);
                    break;
                // Any other title is treated as a country section with note as the country;
                // LoadByCountry falls back to "United States" when that yields nothing.
                default:
                    LoadByCountry(note);
                    break;
            }
        }
        /// <summary>
        /// Lists up to App.countLocal stations of one country. When none come back it calls itself
        /// with "United States", and that name stops the retry, so there is at most one extra
        /// query. The fallback call ends in ChangeListView, which does nothing if the list is still
        /// empty. A null country also differs from "United States" and so takes the fallback.
        /// </summary>
        public async void LoadByCountry(string country)
        {
            MenuItemPageViewModel obj = this.obserStations.BindingContext as MenuItemPageViewModel;
            // Cleared before the await so rows from an earlier load vanish at once; the fallback
            // call clears again before adding.
            obj.ObStationsPlus.Clear();

            List<Station> ltStation = await App.Database.GetTopItemsByCountryAsync(App.countLocal, country);
            foreach (Station stItem in ltStation)
            {
                StationPlus stplItem = new StationPlus();
                stplItem.ID = stItem.ID;
                stplItem.Title = stItem.Title;
                stplItem.Genre = stItem.Genre;
                stplItem.Source = stItem.Source;
                // The glyph shows whether App.ltFavoriteSt holds this ID. ButtonLike_Clicked
                // compares GlyphLike against these exact strings to decide the toggle direction,
                // so any change here must be matched there.
                if(Device.RuntimePlatform == Device.Android)
                {
                    if (App.ltFavoriteSt.Exists(x => x.IdStation == stItem.ID))
                    {
                        stplItem.GlyphLike = "like.png";
                    }
                    else
                    {
                        stplItem.GlyphLike = "notlike.png";
                    }
                }
                else
                {
                    if (App.ltFavoriteSt.Exists(x => x.IdStation == stItem.ID))
                    {
                        stplItem.GlyphLike = "Icons/like.png";
                    }
                    else
                    {
                        stplItem.GlyphLike = "Icons/notlike.png";
                    }
                }
                stplItem.Image_data = stItem.Image_data;
                // The factory opens a new MemoryStream over the station's image bytes each time
                // the image source asks for a stream, so no stream is shared between loads.
                stplItem.BmImage = ImageSource.FromStream(() => new MemoryStream(stItem.Image_data));
                obj.ObStationsPlus.Add(stplItem);
            }
            // Example: a country with 0 stations reloads the list for "United States"; one with 3
            // keeps those 3 and goes on to ChangeListView.
            if(obj.ObStationsPlus.Count == 0 && country != "United States")
            {
                LoadByCountry("United States");
            }
            else
            {
                ChangeListView();
            }
        }

        /// <summary>
        /// Shows recently played stations, newest first. Rows are added by walking the sorted id
        /// list rather than the database result, so the display keeps recency order whatever order
        /// the query returns. Ids the database no longer has are skipped, and an id listed twice in
        /// App.ltRecentSt yields two rows.
        /// </summary>
        protected async void LoadRecentStation(string note = null)
        {
            MenuItemPageViewModel obj = this.obserStations.BindingContext as MenuItemPageViewModel;
            obj.ObStationsPlus.Clear();
            List<int> ltId = new List<int>();
            // Reassigns the shared App.ltRecentSt to the sorted copy, so other readers of that
            // list also see it in descending LastPlayed order after this page loads.
            App.ltRecentSt = App.ltRecentSt.OrderByDescending(x => x.LastPlayed).ToList();
            foreach (RecentStation el in App.ltRecentSt)
            {
                ltId.Add(el.IdStation);
            }
            
            // With no recent stations it returns before the query and before ChangeListView,
            // leaving the cleared list empty and the selection untouched.
            if (ltId.Count == 0)
            {
                return;
            }
            List<Station> lst = new List<Station>();
            lst = await App.Database.GetListStationByListId(ltId);
            for( int i = 0; i < ltId.Count; i++)
            {
                // Looking each id up in lst, instead of iterating lst, is what keeps recency
                // order; a null result means the station is gone from the database.
                Station reItem = lst.FirstOrDefault(x => x.ID == ltId[i]);
                if(reItem != null)
                {
                    StationPlus stplItem = new StationPlus();
                    stplItem.ID = ltId[i];
                    stplItem.Title = reItem.Title;
                    stplItem.Genre = reItem.Genre;
                    stplItem.Source = reItem.Source;
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        if (App.ltFavoriteSt.Exists(x => x.IdStation == reItem.ID))
                        {
                            stplItem.GlyphLike = "like.png";
                        }
                        else
                        {
                            stplItem.GlyphLike = "notlike.png";
                        }
                    }
                    else
                    {
                        if (App.ltFavoriteSt.Exists(x => x.IdStation == reItem.ID))
                        {
                            stplItem.GlyphLike = "Icons/like.png";
                        }
                        else
                        {
                            stplItem.GlyphLike = "Icons/notlike.png";
                        }
                    }
                    stplItem.Image_data = reItem.Image_data;
                    stplItem.BmImage = ImageSource.FromStream(() => new MemoryStream(reItem.Image_data));
                    obj.ObStationsPlus.Add(stplItem);
                }
            }
            ChangeListView();
        }
        /// <summary>
        /// Lists the stations whose ids are in App.ltFavoriteSt, in the order the database returns
        /// them. Every row gets the liked glyph without checking the favorite list again, since the
        /// ids came from it.
        /// </summary>
        public async void LoadFavoriteStation()
        {
            MenuItemPageViewModel obj = this.obserStations.BindingContext as MenuItemPageViewModel;
            obj.ObStationsPlus.Clear();

            List<int> ltId = new List<int>();
            foreach (FavoriteStation x in App.ltFavoriteSt)
            {
                ltId.Add(x.IdStation);
            }
            List<Station> lst = new List<Station>();
            lst = await App.Database.GetListStationByListId(ltId);
            foreach (Station stItem in lst)
            {
                StationPlus stplItem = new StationPlus();
                stplItem.ID = stItem.ID;
                stplItem.Title = stItem.Title;
                stplItem.Genre = stItem.Genre;
                stplItem.Source = stItem.Source;
                if (Device.RuntimePlatform == Device.Android)
                {
                    stplItem.GlyphLike = "like.png";
                }
                else
                {
                    stplItem.GlyphLike = "Icons/like.png";
                }
                stplItem.Image_data = stItem.Image_data;
                stplItem.BmImage = ImageSource.FromStream(() => new MemoryStream(stItem.Image_data));
                obj.ObStationsPlus.Add(stplItem);
            }
            ChangeListView();
        }

        /// <summary>
        /// Lists the stations named by App.lstIdRecommend in database order, marking those also in
        /// App.ltFavoriteSt as liked.
        /// </summary>
        public async void LoadRecommendStation()
        {
            MenuItemPageViewModel obj = this.obserStations.BindingContext as MenuItemPageViewModel;
            obj.ObStationsPlus.Clear();
            List<Station> lst = await App.Database.GetListStationByListId(App.lstIdRecommend);
            foreach (Station stItem in lst.ToList())
            {
                StationPlus stplItem = new StationPlus();
                stplItem.ID = stItem.ID;
                stplItem.Title = stItem.Title;
                stplItem.Genre = stItem.Genre;
                stplItem.Source = stItem.Source;
                if (Device.RuntimePlatform == Device.Android)
                {
                    if (App.ltFavoriteSt.Exists(x => x.IdStation == stItem.ID))
                    {
                        stplItem.GlyphLike = "like.png";
                    }
                    else
                    {
                        stplItem.GlyphLike = "notlike.png";
                    }
                }
                else
                {
                    if (App.ltFavoriteSt.Exists(x => x.IdStation == stItem.ID))
                    {
                        stplItem.GlyphLike = "Icons/like.png";
                    }
                    else
                    {
                        stplItem.GlyphLike = "Icons/notlike.png";
                    }
                }
                stplItem.Image_data = stItem.Image_data;
                stplItem.BmImage = ImageSource.FromStream(() => new MemoryStream(stItem.Image_data));
                obj.ObStationsPlus.Add(stplItem);
            }
            ChangeListView();
        }

        /// <summary>
        /// Fills up to App.countByGenre rows of one genre, taking stations of the user's country
        /// (App.us.country) first and topping up from other countries.
        /// </summary>
        public async void LoadByGenre(string genre)
        {
            MenuItemPageViewModel obj = this.obserStations.BindingContext as MenuItemPageViewModel;
            obj.ObStationsPlus.Clear();

            List<Station> ltStations = await App.Database.GetTopItemsByCountryGenreAsync(App.countByGenre, App.us.country, genre);
            int cnt = ltStations.Count;
            // The second query is asked only for the slots the first left free. Example: with
            // countByGenre 25 and 18 local matches it requests 7; with 25 local matches it
            // requests 0. Local rows stay first because the others are appended after them.
            foreach (Station stItem in await App.Database.GetTopItemsByNotCountryGenreAsync(App.countByGenre - cnt, App.us.country, genre))
            {
                ltStations.Add(stItem);
            }
            foreach (Station stItem in ltStations)
            {
                StationPlus stplItem = new StationPlus();
                stplItem.ID = stItem.ID;
                stplItem.Title = stItem.Title;
                stplItem.Genre = stItem.Genre;
                stplItem.Source = stItem.Source;
                if (Device.RuntimePlatform == Device.Android)
                {
                    if (App.ltFavoriteSt.Exists(x => x.IdStation == stItem.ID))
                    {
                        stplItem.GlyphLike = "like.png";
                    }
                    else
                    {
                        stplItem.GlyphLike = "notlike.png";
                    }
                }
                else
                {
                    if (App.ltFavoriteSt.Exists(x => x.IdStation == stItem.ID))
                    {
                        stplItem.GlyphLike = "Icons/like.png";
                    }
                    else
                    {
                        stplItem.GlyphLike = "Icons/notlike.png";
                    }
                }
                stplItem.Image_data = stItem.Image_data;
                stplItem.BmImage = ImageSource.FromStream(() => new MemoryStream(stItem.Image_data));
                obj.ObStationsPlus.Add(stplItem);
            }
            ChangeListView();
        }

        /// <summary>
        /// Builds the "Found stations" list from search text. The text is uppercased, so filter
        /// must not be null. Up to App.countByFilter stations are gathered from four queries tried
        /// in order: the first two are the ByCountry variants and the last two the ByNotCountry
        /// variants, each given App.us.country.
        /// </summary>
        public async void LoadByFilter(string filter)
        {
            MenuItemPageViewModel obj = this.obserStations.BindingContext as MenuItemPageViewModel;
            obj.ObStationsPlus.Clear();
            filter = filter.ToUpper();
            int cnt = App.countByFilter;
            List<Station> ltStations = await App.Database.GetListStationLikeNameByCountryAndCount(cnt, App.us.country, filter);
            // cnt now holds the free slots; each later query runs only while slots remain and is
            // asked for exactly that many. Example: countByFilter 30 with 12, then 10, then 8
            // results leaves 0 after the third query, so the fourth is skipped.
            cnt = App.countByFilter - ltStations.Count;
            if (cnt > 0)
            {
                foreach (Station stItem in await App.Database.GetListStationLikeCountryByCountryAndCount(cnt, App.us.country, filter))
                {
                    ltStations.Add(stItem);
                }
                cnt = App.countByFilter - ltStations.Count;
            }
            if (cnt > 0)
            {
                foreach (Station stItem in await App.Database.GetListStationLikeNameByNotCountryAndCount(cnt, App.us.country, filter))
                {
                    ltStations.Add(stItem);
                }
                cnt = App.countByFilter - ltStations.Count;
            }
            if (cnt > 0)
            {
                foreach (Station stItem in await App.Database.GetListStationLikeCountryByNotCountryAndCount(cnt, App.us.country, filter))
                {
                    ltStations.Add(stItem);
                }
                cnt = App.countByFilter - ltStations.Count;
            }
            // Rows keep the order of the queries, so matches from earlier queries appear above
            // later ones.
            foreach (Station stItem in ltStations)
            {
                StationPlus stplItem = new StationPlus();
                stplItem.ID = stItem.ID;
                stplItem.Title = stItem.Title;
                stplItem.Genre = stItem.Genre;
                stplItem.Source = stItem.Source;
                if (Device.RuntimePlatform == Device.Android)
                {
                    if (App.ltFavoriteSt.Exists(x => x.IdStation == stItem.ID))
                    {
                        stplItem.GlyphLike = "like.png";
                    }
                    else
                    {
                        stplItem.GlyphLike = "notlike.png";
                    }
                }
                else
                {
                    if (App.ltFavoriteSt.Exists(x => x.IdStation == stItem.ID))
                    {
                        stplItem.GlyphLike = "Icons/like.png";
                    }
                    else
                    {
                        stplItem.GlyphLike = "Icons/notlike.png";
                    }
                }
                stplItem.Image_data = stItem.Image_data;
                stplItem.BmImage = ImageSource.FromStream(() => new MemoryStream(stItem.Image_data));
                obj.ObStationsPlus.Add(stplItem);
            }
            ChangeListView();
        }
        /// <summary>
        /// Runs after a load to restore the selection. It reads the collection back through
        /// ItemsSource, which must be the ObservableCollection&lt;StationPlus&gt; the loaders
        /// filled; on an empty list it does nothing.
        /// </summary>
        public void ChangeListView()
        {
            if ((obserStations.ItemsSource as ObservableCollection<StationPlus>).Count > 0)
            {
                // Stores this collection object itself in App.ObStationsPlusTmp rather than a
                // copy, so later changes to the list show there too.
                App.ObStationsPlusTmp = obserStations.ItemsSource as ObservableCollection<StationPlus>;
                // App.stplCur.ID names the station the player currently holds; if this list
                // contains it, that row is selected and scrolled to the center without animation.
                StationPlus stpExist = (obserStations.ItemsSource as ObservableCollection<StationPlus>).FirstOrDefault(x => x.ID == App.stplCur.ID);
                if (stpExist != null)
                {

                    // When App.stplCurTmp was filled from this same station, its Source matches,
                    // so obserStations_ItemSelected, which acts only on a differing Source, does
                    // not restart it.
                    obserStations.SelectedItem = stpExist;
                    if (obserStations.SelectedItem != null)
                    {
                        this.obserStations.ScrollTo(obserStations.SelectedItem, ScrollToPosition.Center, false);
                    }
                }
                else
                {
                    // When the current station is not in the list, the first row is selected only
                    // while App.stplCur shows the play image rather than the pause image set when
                    // playback starts, so a playing station is left alone. Selecting that row can
                    // then start it through obserStations_ItemSelected.
                    if(Device.RuntimePlatform == Device.Android)
                    {
                        if(App.stplCur.PlayPauseImage== "play.png")
                        {
                            obserStations.SelectedItem = (obserStations.ItemsSource as ObservableCollection<StationPlus>)[0];
                        }
                    }
                    else
                    {
                        if (App.stplCur.PlayPauseImage == "Icons/play.png")
                        {
                            obserStations.SelectedItem = (obserStations.ItemsSource as ObservableCollection<StationPlus>)[0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// stpExist must be an item of this list. IndexOf returns -1 otherwise, and indexing with it
        /// throws.
        /// </summary>
        public void ChangeSelectedItem(StationPlus stpExist)
        {
            obserStations.SelectedItem = (obserStations.ItemsSource as ObservableCollection<StationPlus>)[(obserStations.ItemsSource as ObservableCollection<StationPlus>).IndexOf(stpExist)];
            if (obserStations.SelectedItem != null)
            {
                this.obserStations.ScrollTo(obserStations.SelectedItem, ScrollToPosition.Center, false);
            }
        }

        /// <summary>
        /// Toggles the favorite state of the row whose button was tapped. The ID is read from the
        /// text of the first child of the button's parent Grid, so the item template must keep a
        /// Label holding the numeric ID at index 0 of that Grid; Convert.ToInt32 throws on
        /// non-numeric text. The current glyph string, not App.ltFavoriteSt, decides the direction.
        /// </summary>
        private async void ButtonLike_Clicked(object sender, EventArgs e)
        {
            int idClicked = Convert.ToInt32((((sender as Button).Parent as Grid).Children.ElementAt(0) as Label).Text);
            StationPlus stpExist = (obserStations.ItemsSource as ObservableCollection<StationPlus>).FirstOrDefault(x => x.ID == idClicked);
            FavoriteStation favExist = App.ltFavoriteSt.FirstOrDefault(x => x.IdStation == idClicked);
            if(Device.RuntimePlatform == Device.Android)
            {
                // Unliking removes the entry from the shared list and then deletes it from
                // storage; a station not in App.ltFavoriteSt only changes its glyph and
                // IsFavorite.
                if (stpExist.GlyphLike == "like.png")
                {
                    stpExist.GlyphLike = "notlike.png";
                    stpExist.IsFavorite = false;
                    if (favExist != null)
                    {
                        App.ltFavoriteSt.Remove(favExist);
                        await App.DataUserSetting.DeleteFavoriteStation(favExist);
                    }
                }
                else
                {
                    stpExist.GlyphLike = "like.png";
                    stpExist.IsFavorite = true;
                    // The null check avoids a duplicate entry when the list already has this ID.
                    // The entry goes into memory before the save is awaited, so loaders running
                    // meanwhile already see it as liked.
                    if (favExist == null)
                    {
                        favExist = new FavoriteStation();
                        favExist.IdStation = idClicked;
                        App.ltFavoriteSt.Add(favExist);
                        await App.DataUserSetting.SaveFavoriteStationAsync(favExist);
                    }
                }
            }
            else
            {
                // Same toggle for the non-Android image paths under "Icons/".
                if (stpExist.GlyphLike == "Icons/like.png")
                {
                    stpExist.GlyphLike = "Icons/notlike.png";
                    stpExist.IsFavorite = false;
                    if (favExist != null)
                    {
                        App.ltFavoriteSt.Remove(favExist);
                        await App.DataUserSetting.DeleteFavoriteStation(favExist);
                    }
                }
                else
                {
                    stpExist.GlyphLike = "Icons/like.png";
                    stpExist.IsFavorite = true;
                    if (favExist == null)
                    {
                        favExist = new FavoriteStation();
                        favExist.IdStation = idClicked;
                        App.ltFavoriteSt.Add(favExist);
                        await App.DataUserSetting.SaveFavoriteStationAsync(favExist);
                    }
                }
            }
        }

        /// <summary>
        /// Starts the selected station when its Source differs from App.stplCurTmp.Source;
        /// reselecting the station already held does nothing. App.stplCur gets only ID and image,
        /// because its Title and PlayPauseImage are used for status text, while App.stplCurTmp
        /// receives a full copy of the row.
        /// </summary>
        private void obserStations_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {

            if ((this.obserStations.SelectedItem as StationPlus).Source != App.stplCurTmp.Source)
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    StationPlus stSelected = this.obserStations.SelectedItem as StationPlus;
                    App.stplCur.ID = stSelected.ID;
                    App.stplCur.BmImage = stSelected.BmImage;
                    App.stplCur.Image_data = stSelected.Image_data;

                    App.stplCurTmp.ID = stSelected.ID;
                    App.stplCurTmp.BmImage = stSelected.BmImage;
                    App.stplCurTmp.Country = stSelected.Country;
                    App.stplCurTmp.Description = stSelected.Description;
                    App.stplCurTmp.Genre = stSelected.Genre;
                    App.stplCurTmp.GlyphLike = stSelected.GlyphLike;
                    App.stplCurTmp.Image_data = stSelected.Image_data;
                    App.stplCurTmp.IsFavorite = stSelected.IsFavorite;
                    App.stplCurTmp.LastPlayed = stSelected.LastPlayed;
                    App.stplCurTmp.Source = stSelected.Source;
                    App.stplCurTmp.Title = stSelected.Title;

                    // The status title is built from App.stplCurTmp.Title, and PreparePlayStation
                    // is called only after App.stplCurTmp holds the new station, so the copy above
                    // must come first. When connected, the pause image marks playback as started
                    // and the main page's animation runs. Offline, the play image is set, which
                    // lets ChangeListView reselect a first row on a later load.
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        App.stplCur.Title = "Connecting \"" + App.stplCurTmp.Title + "\"";
                        DependencyService.Get<IPlayMedia>().PreparePlayStation();
                        App.stplCur.PlayPauseImage = "pause.png";
                        (Application.Current.MainPage as MainPage).StartRunningAnimation();
                    }
                    else
                    {
                        App.stplCur.Title = "Please check internet connection!";
                        App.stplCur.PlayPauseImage = "play.png";
                    }
                }
                else
                {
                    StationPlus stSelected = this.obserStations.SelectedItem as StationPlus;
                    App.stplCur.ID = stSelected.ID;
                    App.stplCur.BmImage = stSelected.BmImage;
                    App.stplCur.Image_data = stSelected.Image_data;

                    App.stplCurTmp.ID = stSelected.ID;
                    App.stplCurTmp.BmImage = stSelected.BmImage;
                    App.stplCurTmp.Country = stSelected.Country;
                    App.stplCurTmp.Description = stSelected.Description;
                    App.stplCurTmp.Genre = stSelected.Genre;
                    App.stplCurTmp.GlyphLike = stSelected.GlyphLike;
                    App.stplCurTmp.Image_data = stSelected.Image_data;
                    App.stplCurTmp.IsFavorite = stSelected.IsFavorite;
                    App.stplCurTmp.LastPlayed = stSelected.LastPlayed;
                    App.stplCurTmp.Source = stSelected.Source;
                    App.stplCurTmp.Title = stSelected.Title;

                    // Same sequence as the Android branch, with "Icons/" image paths.
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        App.stplCur.Title = "Connecting \"" + App.stplCurTmp.Title + "\"";
                        DependencyService.Get<IPlayMedia>().PreparePlayStation();
                        App.stplCur.PlayPauseImage = "Icons/pause.png";
                        (Application.Current.MainPage as MainPage).StartRunningAnimation();
                    }
                    else
                    {
                        App.stplCur.Title = "Please check internet connection!";
                        App.stplCur.PlayPauseImage = "Icons/play.png";
                    }
                }
            }
        }
    }
}
