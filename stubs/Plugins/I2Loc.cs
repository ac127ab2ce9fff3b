// Stand-in for the I2 Localization plug-in, which can't run here: it keeps the language that
// was set, and translates nothing.
namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguage { get; set; }
    }
}
