/*
 * Holds what the player bar shows of the playing station. Setting Title, BmImage or PlayPauseImage
 * raises PropertyChanged with that property's name, which CallerMemberName fills in, so views
 * bound to them refresh. ID and Image_data change without notice, so a view bound to either does
 * not update when it is set.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace GlobalRadio.Model
{
    /// <summary>
    /// The station in the player bar: its title (or a status text), logo and the play/pause image.
    /// </summary>
    public class StationCur : INotifyPropertyChanged
    {
        string title;
        ImageSource bmImage;
        string playPauseImage;

        public int ID { get; set; }

        public string Title { get { return title; } set { title = value; OnPropertyChanged(); } }

        public ImageSource BmImage { get { return bmImage; } set { bmImage = value; OnPropertyChanged(); } }

        public byte[] Image_data { get; set; }

        public string PlayPauseImage { get { return playPauseImage; } set { playPauseImage = value; OnPropertyChanged(); } }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
