/*
 * This page is the app's master/detail shell. It fills two side menus, swaps the single child of
 * grdDetail when a menu item, the About entry or a search is chosen, and starts or stops the
 * current station through platform services. State is shared through App statics (stplCur,
 * stplCurTmp, ObStationsPlusTmp, us, menuTitle) rather than through fields. Two named animations,
 * "TranslateAnimation" for the scrolling station label and "RotateAnimation" for the spinning
 * image, start together on play and are aborted by name on stop, resize or sleep.
 */
using GlobalRadio.Model;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GlobalRadio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : MasterDetailPage
    {
        public bool isCancelledRunningDesc = false;      

        public MainPage()
        {
            InitializeComponent();
            this.SizeChanged += MainPage_SizeChanged;

            List<MasterPageItem> menus = new List<MasterPageItem>();
            List<MasterPageItem> setting = new List<MasterPageItem>();

            // Android icons are referenced by bare file name and other platforms use an "Icons/"
            // prefix; the play handler compares PlayPauseImage against paths following the same
            // convention, so the two must change together.
            if (Device.RuntimePlatform == Device.Android)
            {
                menus.Add(new MasterPageItem("Recent", "recent.png"));
                menus.Add(new MasterPageItem("Recommend", "recommend.png"));
                menus.Add(new MasterPageItem("Favorite", "favorite.png"));
                menus.Add(new MasterPageItem("Local", "local.png"));
                menus.Add(new MasterPageItem("Music", "music.png"));
                menus.Add(new MasterPageItem("News", "news.png"));
                menus.Add(new MasterPageItem("Talk", "talk.png"));
                menus.Add(new MasterPageItem("Sports", "sport.png"));
                menus.Add(new MasterPageItem("Global", "globe.png"));

                setting.Add(new MasterPageItem("About", "about.png"));
            }
            else
            {
                menus.Add(new MasterPageItem("Recent", "Icons/recent.png"));
                menus.Add(new MasterPageItem("Recommend", "Icons/recommend.png"));
                menus.Add(new MasterPageItem("Favorite", "Icons/favorite.png"));
                menus.Add(new MasterPageItem("Local", "Icons/local.png"));
                menus.Add(new MasterPageItem("Music", "Icons/music.png"));
                menus.Add(new MasterPageItem("News", "Icons/news.png"));
                menus.Add(new MasterPageItem("Talk", "Icons/talk.png"));
                menus.Add(new MasterPageItem("Sports", "Icons/sport.png"));
                menus.Add(new MasterPageItem("Global", "Icons/globe.png"));

                setting.Add(new MasterPageItem("About", "Icons/about.png"));
            }

            lvMaster.ItemsSource = menus;
            lvSetting.ItemsSource = setting;

            // The three header controls share App.stplCur as binding context, so the play handler
            // changes what they show by setting properties on that object rather than on the
            // controls.
            lbStationInfo.BindingContext = App.stplCur;            
            imgCur.BindingContext = App.stplCur;
            btnBigPlay.BindingContext = App.stplCur;

            // Handlers are attached after ItemsSource is set.
            this.lvMaster.ItemSelected += OnItemSelected;
            this.lvSetting.ItemSelected += OnSettingItemSelected;

            if (Device.RuntimePlatform == Device.UWP)
            {
                this.MasterBehavior = MasterBehavior.SplitOnPortrait;
            }

            LoadOnStart();
        }
        /// <summary>
        /// The label's scroll range depends on page width, so a resize aborts the scroll and
        /// restarts it with the new width, but only while playing (the button image is a pause
        /// icon); rotation is left running.
        /// </summary>
        private void MainPage_SizeChanged(object sender, EventArgs e)
        {
            this.AbortAnimation("TranslateAnimation");
            lbStationInfo.TranslationX = 0;
            if (btnBigPlay.ImageSource.ToString().Contains("pause"))
            {
                StartRunningStationInfo();
            }
        }

        /// <summary>
        /// An ID of -1 means there is no current station, so the Recommend list is shown instead of
        /// Recent; otherwise Recent is opened with "OnStart" as its second argument.
        /// </summary>
        protected void LoadOnStart()
        {
            App.menuTitle = "Recent";
            if (App.stplCur.ID == -1)
            {
                App.menuTitle = "Recommend";
                grdDetail.Children[0] = new MenuItemPage(App.menuTitle);
            }
            else
            {
                grdDetail.Children[0] = new MenuItemPage("Recent", "OnStart");
            }
            cpDetail.Title = App.menuTitle;
        }
        /// <summary>
        /// This runs on every successful play press and is not awaited by the caller. The ad check
        /// uses the count before it is incremented: a stored count of 31, 41, 51 and so on shows an
        /// interstitial on Android. The rating check uses the incremented count: it prompts at 20,
        /// 35, 50 and so on until the user has rated.
        /// </summary>
        public async void RateApp()
        {
            if (App.us.countplayedSt % 10 == 1 && App.us.countplayedSt > 30)
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    DependencyService.Get<IInterstitialAd>().Show();
                }
            }
            App.us.countplayedSt++;
            if (App.us.isRated == false && App.us.countplayedSt % 15 == 5 && App.us.countplayedSt > 10)
            {
                // Only "Rate" sets isRated; "Later" leaves it false, so the prompt returns at the
                // next matching count.
                if (await this.DisplayAlert("Rate this app", "Your feedback is very important to us.", "Rate", "Later"))
                {
                    DependencyService.Get<IRateAndReview>().GotoRateAndReview();
                    App.us.isRated = true;
                }
            }
            // save app.us when station playing
            await App.DataUserSetting.SaveUserSettingAsync(App.us);
        }

        /// <summary>
        /// Every category builds a fresh MenuItemPage in the one detail slot. Clearing a list's
        /// SelectedItem elsewhere raises this event with a null item, which the null check ignores.
        /// </summary>
        void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as MasterPageItem;
            if (item != null)
            {                
                switch (item.Title)
                {
                    case "Recent":
                        grdDetail.Children[0] = new MenuItemPage("Recent");
                        break;
                    case "Recommend":
                        grdDetail.Children[0] = new MenuItemPage("Recommend");
                        break;
                    case "Favorite":
                        grdDetail.Children[0] = new MenuItemPage("Favorite");
                        break;
                    case "Local":
                        // Local lists stations for the country saved in user settings.
                        grdDetail.Children[0] = new MenuItemPage("Local", App.us.country);
                        cpDetail.Title = item.Title;
                        break;
                    case "Music":
                        grdDetail.Children[0] = new MenuItemPage("Music");
                        break;
                    case "News":
                        grdDetail.Children[0] = new MenuItemPage("News");
                        break;
                    case "Talk":
                        grdDetail.Children[0] = new MenuItemPage("Talk");
                        break;
                    case "Sports":
                        grdDetail.Children[0] = new MenuItemPage("Sports");
                        break;
                    case "Global":
                        // Global is rebuilt only when it is not already showing. Its selection is
                        // cleared so tapping it again fires the event.
                        if (cpDetail.Title != "Global")
                        {
                            grdDetail.Children[0] = new Global();
                        }                        
                        this.lvMaster.SelectedItem = null;
                        break;
                }
                // menuTitle keeps the last station-list category, so choosing Global does not
                // overwrite it.
                if (item.Title != "Global")
                {
                    App.menuTitle = item.Title;
                }                
                cpDetail.Title = item.Title;
                // Clearing the settings list keeps only one entry highlighted across both lists.
                // Closing the master pane returns to the detail view.
                this.lvSetting.SelectedItem = null;
                this.IsPresented = false;
            }
        }
        /// <summary>
        /// About is rebuilt only when it is not already shown. The master list selection is cleared
        /// so any category can be chosen again.
        /// </summary>
        void OnSettingItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as MasterPageItem;
            if (item != null)
            {                
                if (cpDetail.Title != "About")
                {
                    grdDetail.Children[0] = new AboutPage();
                }                
                cpDetail.Title = item.Title;
                this.lvMaster.SelectedItem = null;
                this.IsPresented = false;
            }
        }
        // ResumeBackground
        public void ResumeBackground()
        {
            // This blocks the calling thread for one second before checking state. The "pause.png"
            // substring test matches both the Android and the "Icons/" forms of the path.
            Thread.Sleep(1000);
            if (App.stplCur.PlayPauseImage.Contains("pause.png"))
            {
                StartRunningAnimation();
            }
        }
        public void StartRunningAnimation()
        {
            StartRunningStationInfo();
            StartRotateImage();
        }
        // CancelAnimation
        public void CancelAnimation()
        {           
            // Aborting an animation leaves its property at the last animated value, so translation
            // and rotation are reset to their rest positions.
            this.AbortAnimation("TranslateAnimation");
            lbStationInfo.TranslationX = 0;
            this.AbortAnimation("RotateAnimation");
            imgCur.Rotation = 0;
        }

        public void CancelAnimationWhenGoToSleep()
        {
            this.AbortAnimation("TranslateAnimation");
            lbStationInfo.TranslationX = 0;
            this.AbortAnimation("RotateAnimation");
            imgCur.Rotation = 0;
            // After the animations are reset, the calling thread blocks for three seconds.
            Thread.Sleep(3000);
        }

        /// <summary>
        /// The title shows the country name instead of "Local".
        /// </summary>
        public void LoadByCountry(string country)
            {
            grdDetail.Children[0] = new MenuItemPage("Local", country);
            cpDetail.Title = country;
        }

        public void StartRunningStationInfo()
        {
            // The label slides from near the right edge to far enough left to hide the title,
            // assuming about 7 units per character. For example, with a width of 400 and a
            // 20-character title it moves from 345 to -140 over 5000 ms, repeating because the
            // finished callback returns true. The range is fixed when the animation starts, so
            // later title changes keep the old range until it is restarted.
            var animation = new Animation(v => lbStationInfo.TranslationX = v, 
                Application.Current.MainPage.Width - 55 , -App.stplCur.Title.Length * 7);
            animation.Commit(this, "TranslateAnimation", 16, 5000, Easing.Linear, null, () => true);
        }
        public void StartRotateImage()
        {
            // One full turn every 3000 ms, repeated indefinitely.
            var animation = new Animation(v => imgCur.Rotation = v, 0, 360);
            animation.Commit(this, "RotateAnimation", 16, 3000, Easing.Linear, null, () => true);
        }

            private void btnBigPlay_Clicked(object sender, EventArgs e)
            {
                // The two branches differ only in the icon paths compared and assigned.
                if (Device.RuntimePlatform == Device.Android)
                {
                    // With no stations loaded the button does nothing.
                    if (App.ObStationsPlusTmp.Count == 0)
                    {
                        return;
                    }
                    // Play versus stop is decided by the current icon path, not by asking the
                    // player.
                    if (App.stplCur.PlayPauseImage == "play.png")
                    {
                        if (CrossConnectivity.Current.IsConnected)
                        {
                        // Playback starts only if the current station is in ObStationsPlusTmp;
                        // otherwise the press is silently ignored. stplCurTmp holds the real
                        // station name, shown as "Connecting" now and restored as the title on
                        // stop.
                        if (App.ObStationsPlusTmp.Any(x => x.ID == App.stplCur.ID))
                        {
                            App.stplCur.PlayPauseImage = "pause.png";
                            App.stplCur.Title = "Connecting \"" + App.stplCurTmp.Title + "\"";
                            StartRunningStationInfo();
                            StartRotateImage();
                            DependencyService.Get<IPlayMedia>().PreparePlayStation();
                            RateApp();
                        }
                    }
                        else
                        {
                            // Offline, only the title changes and the icon stays on play, so the
                            // next press tries again.
                            App.stplCur.Title = "Please check internet connection!";
                        }
                    }
                    else
                    {
                        // Animations are cancelled and playback stopped before the icon and title
                        // are restored, so the label ends at its rest position.
                        CancelAnimation();
                        DependencyService.Get<IPlayMedia>().Stop();
                        App.stplCur.PlayPauseImage = "play.png";
                        App.stplCur.Title = App.stplCurTmp.Title;
                }
                }
                else
                {

                    if (App.ObStationsPlusTmp.Count == 0)
                    {
                        return;
                    }
                    if (App.stplCur.PlayPauseImage == "Icons/play.png")
                    {
                        if (CrossConnectivity.Current.IsConnected)
                        {
                        if (App.ObStationsPlusTmp.Any(x => x.ID == App.stplCur.ID))
                        {
                            App.stplCur.PlayPauseImage = "Icons/pause.png";
                            App.stplCur.Title = "Connecting \"" + App.stplCurTmp.Title + "\"";
                            StartRunningStationInfo();
                            StartRotateImage();
                            DependencyService.Get<IPlayMedia>().PreparePlayStation();
                            RateApp();
                        }
                    }
                        else
                        {
                            App.stplCur.Title = "Please check internet connection!";
                        }
                    }
                    else
                    {
                        CancelAnimation();
                        DependencyService.Get<IPlayMedia>().Stop();
                        App.stplCur.PlayPauseImage = "Icons/play.png";
                        App.stplCur.Title = App.stplCurTmp.Title;
                }
                }
            }
            private void sbStation_SearchButtonPressed(object sender, EventArgs e)
            {
                // The search box text is passed as the second argument. Both list selections are
                // cleared so any menu entry can be chosen next, and the master pane is closed.
                grdDetail.Children[0] = new MenuItemPage("Found stations", sbStation.Text);
                cpDetail.Title = "Found stations";
                App.menuTitle = "Found stations";
                this.lvSetting.SelectedItem = null;
                this.lvMaster.SelectedItem = null;
                this.IsPresented = false;
            }
        }
    }
