namespace GlobalRadio
{
    /// <summary>
    /// Rate and review get button event.
    /// </summary>
    public interface IRateAndReview
    {
        /// <summary>
        /// UserSetting.isRated is where the app can record that a rating was given.
        /// </summary>
        void GotoRateAndReview();
    }
}
