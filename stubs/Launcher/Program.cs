// The start: plays the phone's part for the app. It installs the Android head on the phone stand-in,
// launches its main activity as Android launches a launcher activity, prints the screen as text each
// time the app is idle, and takes taps typed on stdin, one a line (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android;
using Android.App;
using Android.Gms.Ads;
using Android.Media;
using GlobalRadio.Model;
using Xamarin.Forms;

namespace GlobalRadio.Launcher
{
    static class Program
    {
        static Activity activity;
        static readonly AutoResetEvent screenShown = new AutoResetEvent(false);

        static void Main(string[] args)
        {
            string dataDir = "device-data";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data")
                {
                    dataDir = args[i + 1];
                }
                else if (args[i] == "--server")
                {
                    App.server = args[i + 1];
                }
            }
            Phone.Install(AppContext.BaseDirectory, dataDir);
            Phone.BecomeMainThread();

            // Android finds the launcher activity through the manifest's MAIN/LAUNCHER intent
            // filter; here the MainLauncher flag of ActivityAttribute is read by reflection from
            // the app assembly's types, and First throws if no type sets it.
            Type main = typeof(GlobalRadio.Droid.MainActivity).Assembly.GetTypes()
                .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Phone.Post(() =>
            {
                activity = (Activity)Activator.CreateInstance(main);
                activity.Launch();
            });
            new Thread(ReadTaps) { IsBackground = true }.Start();
            Phone.Run(() =>
            {
                Console.Write(Screen());
                screenShown.Set();
            });
        }

        static void ReadTaps()
        {
            while (true)
            {
                // Unlike a touch screen, input comes in lockstep: each line is read only after the
                // screen-printing callback has signalled, so taps never arrive faster than screens
                // are printed.
                screenShown.WaitOne();
                string line = Console.ReadLine();
                Phone.Post(() => Tap(line));
                if (line == null)
                {
                    return;
                }
            }
        }

        static void Tap(string line)
        {
            if (line == null || line.Trim() == "quit")
            {
                Environment.Exit(0);
            }
            Console.WriteLine("> " + line);
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string arg = words.Length > 1 ? words[1] : "";
            MainPage page = Xamarin.Forms.Application.Current.MainPage as MainPage;
            switch (words[0])
            {
                case "menu":
                    ListView menu = new[] { "lvMaster", "lvSetting" }.Select(n => page?.FindByName<ListView>(n))
                        .FirstOrDefault(l => l != null && l.ItemsSource.Cast<MasterPageItem>().Any(x => x.Title == arg));
                    if (Found(menu != null, line))
                    {
                        menu.SelectedItem = menu.ItemsSource.Cast<MasterPageItem>().First(x => x.Title == arg);
                    }
                    break;
                case "tap":
                    ListView list = ContentList(Content(page));
                    object row = int.TryParse(arg, out int r) ? list?.ItemsSource.Cast<object>().ElementAtOrDefault(r - 1) : null;
                    if (Found(row != null, line))
                    {
                        list.SelectedItem = row;
                    }
                    break;
                case "button":
                    int n = int.TryParse(arg, out int number) ? number - 1 : -1;
                    View content = Content(page);
                    ListView rows = ContentList(content);
                    Button button = content is AboutPage
                        ? Descendants(content).OfType<Button>().ElementAtOrDefault(n)
                        : n >= 0 && n < rows?.TemplatedItems.Count ? Descendants(rows.TemplatedItems[n]).OfType<Button>().FirstOrDefault() : null;
                    if (Found(button != null, line))
                    {
                        Click(button);
                    }
                    break;
                case "search":
                    SearchBar bar = page?.FindByName<SearchBar>("sbStation");
                    if (Found(bar != null, line))
                    {
                        bar.Text = arg;
                        if (arg != "")
                        {
                            ((ISearchBarController)bar).OnSearchButtonPressed();
                        }
                    }
                    break;
                case "play":
                    if (Found(page != null, line))
                    {
                        Click(page.FindByName<Button>("btnBigPlay"));
                    }
                    break;
                case "notification":
                    var action = Phone.NotificationManager.Posted.Values.SelectMany(n => n.Actions).FirstOrDefault(a => a.Title == arg);
                    if (Found(action != null, line))
                    {
                        action.ActionIntent.Send();
                    }
                    break;
                case "answer":
                    if (Found(Forms.Alert != null && (arg == Forms.Alert.Accept || arg == Forms.Alert.Cancel), line))
                    {
                        Forms.Alert.SetResult(arg == Forms.Alert.Accept);
                    }
                    break;
                case "home":
                    activity.MoveToBackground();
                    break;
                case "open":
                    activity.MoveToForeground();
                    break;
                default:
                    Console.WriteLine("unknown tap: " + line);
                    break;
            }
        }

        static bool Found(bool onScreen, string line)
        {
            if (!onScreen)
            {
                Console.WriteLine("nothing to tap: " + line);
            }
            return onScreen;
        }

        static void Click(Button button)
        {
            ((IButtonController)button).SendClicked();
        }

        static View Content(MainPage page)
        {
            return page?.FindByName<Grid>("grdDetail").Children[0];
        }

        static ListView ContentList(View content)
        {
            return content == null ? null : Descendants(content).OfType<ListView>().FirstOrDefault();
        }

        static IEnumerable<Element> Descendants(Element element)
        {
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                yield return child;
                foreach (Element below in Descendants(child))
                {
                    yield return below;
                }
            }
        }

        static string Screen()
        {
            StringBuilder screen = new StringBuilder("=== screen ===\n");
            MainPage page = Xamarin.Forms.Application.Current?.MainPage as MainPage;
            if (page == null)
            {
                screen.AppendLine("Loading");
            }
            else
            {
                screen.AppendLine("Title: " + page.FindByName<ContentPage>("cpDetail").Title);
                View content = Content(page);
                if (content is AboutPage)
                {
                    foreach (Label label in Descendants(content).OfType<Label>())
                    {
                        screen.AppendLine(label.Text);
                    }
                    screen.AppendLine("Like buttons: " + Descendants(content).OfType<Button>().Count());
                }
                else
                {
                    ListView list = ContentList(content);
                    int row = 0;
                    foreach (object item in list.ItemsSource)
                    {
                        string mark = item == list.SelectedItem ? "*" : " ";
                        screen.AppendLine(item is StationPlus st
                            ? $"{mark}{++row}. {st.Title} | {st.Genre} | {st.GlyphLike}"
                            : $"{mark}{++row}. {((Country)item).Title}");
                    }
                }
                Label info = page.FindByName<Label>("lbStationInfo");
                screen.AppendLine($"Player: {info.Text} | {App.stplCur.PlayPauseImage}");
                string[] moving = new[] { "TranslateAnimation", "RotateAnimation" }.Where(page.AnimationIsRunning).ToArray();
                if (moving.Length > 0)
                {
                    screen.AppendLine("Animating: " + string.Join(", ", moving));
                }
            }
            MediaPlayer player = MediaPlayer.Current;
            if (player != null && player.IsPlaying)
            {
                screen.AppendLine("Playing: " + player.DataSource);
            }
            foreach (Notification n in Phone.NotificationManager.Posted.Values)
            {
                screen.AppendLine($"Notification: {n.ContentTitle} | {n.ContentText} | {string.Join(", ", n.Actions.Select(a => a.Title))}");
            }
            if (Phone.WifiManager.LocksHeld > 0)
            {
                screen.AppendLine("Wi-Fi lock held: " + Phone.WifiManager.LocksHeld);
            }
            if (Forms.Alert != null)
            {
                screen.AppendLine($"Alert: {Forms.Alert.Title} | {Forms.Alert.Message} | {Forms.Alert.Accept}, {Forms.Alert.Cancel}");
            }
            foreach (var opened in Phone.StartedActivities)
            {
                screen.AppendLine("Opened: " + opened.Data);
            }
            if (InterstitialAd.ShownCount > 0)
            {
                screen.AppendLine("Interstitial ads shown: " + InterstitialAd.ShownCount);
            }
            return screen.ToString();
        }
    }
}
