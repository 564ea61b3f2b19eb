namespace Nokia.TeltaLor.Preferences
{
    /// <summary>
    /// The application's preferences.
    /// </summary>
    public interface IPreferences
    {
        IPreferencesAccessor GetApplicationPreferenceAccessor();
    }
}
