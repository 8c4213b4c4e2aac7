using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace GlobalRadio.Model
{
    /// <summary>
    /// A station row as the lists show it: the stored Station with its logo and like glyph. Title,
    /// BmImage and GlyphLike tell the screen when they change.
    /// </summary>
    public class StationPlus : INotifyPropertyChanged
    {
        string title;
        ImageSource bmImage;
        string glyphLike;

        public int ID { get; set; }

        public string Title { get { return title; } set { title = value; OnPropertyChanged(); } }

        public string Genre { get; set; }

        public string Description { get; set; }

        public string Country { get; set; }

        public string Source { get; set; }

        public byte[] Image_data { get; set; }

        public ImageSource BmImage { get { return bmImage; } set { bmImage = value; OnPropertyChanged(); } }

        public string GlyphLike { get { return glyphLike; } set { glyphLike = value; OnPropertyChanged(); } }

        public bool IsFavorite { get; set; }

        public DateTime LastPlayed { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
