namespace TelleVan
{
    /// <summary>
    /// A component that ObjectCache can pool: it hears when it is handed back and when it is put away.
    /// </summary>
    public interface ICachable
    {
        void OnRestoreFromCache();
        void OnReleaseToCache();
    }
}
