namespace GlobalRadio.Model
{
    /// <summary>
    /// An entry of the main page's menu.
    /// </summary>
    public class MasterPageItem
    {
        public MasterPageItem(string title, string iconSource)
        {
            Title = title;
            IconSource = iconSource;
        }

        public string Title { get; set; }

        public string IconSource { get; set; }
    }
}
