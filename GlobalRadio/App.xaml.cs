/*
 * Chooses which station database file the app opens and keeps app-wide shared state, such as the
 * current station, the recent and favorite lists and the user setting, in static fields. OnStart
 * reads the saved user setting. On a first run it creates and saves a default setting. On later
 * runs it asks the platform downloader for a version file. When that file arrives,
 * OnFileVersionDownloaded compares its first version entry with the saved one and either requests
 * that database file or loads the lists and reopens the current database. OnFileDatabaseDownloaded
 * then saves the new version, uses it as the data file name and reopens DataAccess.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using SQLite;
using System.Globalization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GlobalRadio.Data;
using GlobalRadio.Model;

[assembly: XamlCompilation (XamlCompilationOptions.Compile)]
namespace GlobalRadio
{
	public partial class App : Application
	{
        /// <summary>
        /// Backing field for Database; besides the lazy getter, OnStart and both download handlers
        /// overwrite it so it points at the file named by dataFileName at that moment.
        /// </summary>
        static DataAccess database;
        static DataUserSettingAccess dataUserSetting;
        static DbVersionAccess dbversionSetting;
        /// <summary>
        /// Resolved when the App object is constructed, so its events can be subscribed in the
        /// constructor before OnStart starts any download.
        /// </summary>
        public IDownloader downloader = DependencyService.Get<IDownloader>();
        public static string menuTitle;

        public static ObservableCollection<StationPlus> ObStationsPlusTmp = new ObservableCollection<StationPlus>();
        public static StationPlus stplCurTmp = new StationPlus();        
        public static StationCur stplCur = new StationCur();
        public static List<RecentStation> ltRecentSt = new List<RecentStation>();
        public static List<FavoriteStation> ltFavoriteSt = new List<FavoriteStation>();

        public static UserSetting us = new UserSetting();
        /// <summary>
        /// The saved or downloaded version string is assigned here, so a version value doubles as
        /// the local database file name.
        /// </summary>
        public static string dataFileName = "GlobalRadio.db3";//current
        /// <summary>
        /// Filled from the downloaded version file and kept until OnFileDatabaseDownloaded stores
        /// it in the user setting.
        /// </summary>
        public static string versionNew = "";
        public const string versionFileName = "GlobalRadiodbVersion.db3";
        /// <summary>
        /// Default dbVersion for a first run; it equals the initial dataFileName, so a new user
        /// opens that file until another version is downloaded.
        /// </summary>
        public string versionCurr = "GlobalRadio.db3";
        public static string server = "https://downloads.example/mobileapps/";
        public const string CHANNEL_ID = "globalradio_notificaitonNosound";
        public static List<int> lstIdRecommend = new List<int> { 1, 2, 5, 38, 68, 5232, 36, 5238, 5233, 5239, 2030, 2992 };
        public const string userSetting = "UserSetting.db3";
        public const string UWPapplicationID = "YOUR_UWP_APPLICATION_ID";
        public const string UWPbannerId = "YOUR_UWP_BANNER_ID";

        public const string AndroidUnitId = "YOUR_ANDROID_BANNER_UNIT_ID";
        public const string AndroidInterstitialUnitId = "YOUR_ANDROID_INTERSTITIAL_UNIT_ID";

        public const string IosUnitId = "YOUR_IOS_BANNER_UNIT_ID";



        public App ()
		{
			InitializeComponent();            
            MainPage = new LoadingPage();            
            downloader.OnFileVersionDownloaded += OnFileVersionDownloaded;
           downloader.OnFileDatabaseDownloaded += OnFileDatabaseDownloaded;
        }
        private async void OnFileVersionDownloaded(object sender, DownloadEventArgs e)//download version file
        {
            if (e.FileSaved == true)
            {
                // Only the first row of the version table is read, so the version file is expected
                // to hold at least one entry.
                List<DbVersion> lstVer = await DbversionSetting.GetListdbVersion();
                versionNew = lstVer[0].version;
                // For example, a saved "GlobalRadio.db3" against a newer name in the file starts a
                // download of server plus that name; equal values just reload the lists and reopen
                // the current file.
                if (versionNew != us.dbVersion)
                {
                    downloader.DownloadFileDatabase(server + lstVer[0].version);
                }
                else
                {                    
                    await Task.Run(async () =>
                    {
                        App.ltRecentSt = await DataUserSetting.GetListRecentStation();
                        ltFavoriteSt = await DataUserSetting.GetListFavoriteStation();
                        App.database = new DataAccess(DependencyService.Get<IFileHelper>().GetLocalFilePath(dataFileName));
                    });
                }
            }
        }
        private async void OnFileDatabaseDownloaded(object sender, DownloadDatabaseEventArgs e)//download Database
        {
            if (e.FileSaved == true)
            {
                // The version is recorded only after the database file reports it was saved, so a
                // download that is not saved leaves the old version and file in use.
                us.dbVersion = versionNew;
                await DataUserSetting.SaveUserSettingAsync(us);
                dataFileName = us.dbVersion;
                App.database = new DataAccess(DependencyService.Get<IFileHelper>().GetLocalFilePath(dataFileName));
            }
        }
        /// <summary>
        /// Opens the database lazily for the current dataFileName; the getter does not reopen after
        /// the name changes, which is why the handlers assign a new instance themselves.
        /// </summary>
        public static DataAccess Database
        {
            get
            {
                if(database == null)
                {
                    database = new DataAccess(DependencyService.Get<IFileHelper>().GetLocalFilePath(dataFileName));
                }
                return database;
            }
        }

        /// <summary>
        /// Lazily opens the separate user-setting database through the platform IFileHelper path.
        /// </summary>
        public static DataUserSettingAccess DataUserSetting
        {
            get
            {
                if (dataUserSetting == null)
                {
                    dataUserSetting = new DataUserSettingAccess(DependencyService.Get<IFileHelper>().GetUserSettingFilePath(userSetting));
                }
                return dataUserSetting;
            }
        }
        /// <summary>
        /// Lazily opens the database that holds the downloaded version file.
        /// </summary>
        public static DbVersionAccess DbversionSetting
        {
            get
            {
                if (dbversionSetting == null)
                {
                    dbversionSetting = new DbVersionAccess(DependencyService.Get<IFileHelper>().GetdbVersionFilePath(versionFileName));
                }
                return dbversionSetting;
            }
        }

        public const int countLocal = 100;//global station count
        public const int countByGenre = 100;
        public const int countByFilter = 100;
        public const int countRecent = 20;



        /// <summary>
        /// Android takes the bare image name while other platforms look in the Icons folder.
        /// </summary>
        protected override async void OnStart ()
        {
            if(Device.RuntimePlatform == Device.Android)
            {
                stplCur.PlayPauseImage = "play.png";
            }
            else
            {                
                stplCur.PlayPauseImage = "Icons/play.png";                
            }

            await Task.Run(async () =>
            {
                us = await  DataUserSetting.GetUserSetting();
            });
            // A null setting means nothing was saved yet, so this branch is the first-run path.
            if(us == null)
            {
                us = new UserSetting();
                us.country = RegionInfo.CurrentRegion.EnglishName;
                us.isRated = false;
                us.countplayedSt = 0;
                us.dbVersion = versionCurr;
                await Task.Run(async () =>
                {
                    await DataUserSetting.SaveUserSettingAsync(us);
                });
                stplCur.ID = -1;
                await Task.Run(async () =>
                {
                    App.ltRecentSt = await DataUserSetting.GetListRecentStation();
                    ltFavoriteSt = await DataUserSetting.GetListFavoriteStation();
                    App.database = new DataAccess(DependencyService.Get<IFileHelper>().GetLocalFilePath(dataFileName));
                });
                App.Current.MainPage = new MainPage();
            }
            else
            {
                // An empty or null saved version keeps the default dataFileName.
                if(us.dbVersion!=""&&us.dbVersion!=null)
                {
                    dataFileName = us.dbVersion;                    
                }

                // Not awaited: the lists and database load right away from the current file, and
                // the download handlers may later replace the database.
                downloader.DownloadFileVersion(server + versionFileName);//will donwload and update
                await Task.Run(async () =>
                 {
                     App.ltRecentSt = await DataUserSetting.GetListRecentStation();
                     ltFavoriteSt = await DataUserSetting.GetListFavoriteStation();
                     App.database = new DataAccess(DependencyService.Get<IFileHelper>().GetLocalFilePath(dataFileName));
                 }); 
                App.Current.MainPage = new MainPage();
            }                       
        }

		protected override void OnSleep()
		{
            // The page's type name is checked before casting, so LoadingPage or any other page is
            // left untouched on sleep and resume.
            if(App.Current.MainPage.ToString().Contains("MainPage"))
            {
                (Application.Current.MainPage as MainPage).CancelAnimationWhenGoToSleep();
            }
        }

		protected override void OnResume ()
		{
            if (App.Current.MainPage.ToString().Contains("MainPage"))
            {
                (Application.Current.MainPage as MainPage).ResumeBackground();
            }                
        }
	}
}
