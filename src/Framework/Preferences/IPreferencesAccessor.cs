namespace Nokia.TeltaLor.Preferences
{
    /// <summary>
    /// Reads a preference (the user's value over the shipped default) and writes the user's value.
    /// </summary>
    public interface IPreferencesAccessor
    {
        T Read<T>(string name);

        void Write<T>(string name, T value);
    }
}
