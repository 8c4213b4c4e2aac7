/*
 * Holds a station list that tells bound views when rows are added or removed.
 */
using System.Collections.ObjectModel;
using GlobalRadio.Model;

namespace GlobalRadio.ViewModel
{
    public class MenuItemPageViewModel
    {
        public ObservableCollection<StationPlus> ObStationsPlus { get; } = new ObservableCollection<StationPlus>();
    }
}
