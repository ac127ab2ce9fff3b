/// <summary>
/// Event ids of the level select menu. Each value is its own name.
/// </summary>
public class AlneNorAnalysisManager
{
    /// <summary>
    /// These are const strings, so each use is compiled into the calling code as the literal value;
    /// a change here reaches other code only once that code is recompiled.
    /// </summary>
    public class UI
    {
        public const string LEVELMENU_DISPLAY = "LEVELMENU_DISPLAY";
        public const string LEVELMENU_CLICKED = "LEVELMENU_CLICKED";
        public const string MODULE_CLOSE_VIDEO_LEVELUNLOCK = "MODULE_CLOSE_VIDEO_LEVELUNLOCK";
        public const string BTN_CLICK_VIDEO_LEVELUNLOCK = "BTN_CLICK_VIDEO_LEVELUNLOCK";
        public const string FINISH_VIDEO_LEVELUNLOCK = "FINISH_VIDEO_LEVELUNLOCK";
        /// <summary>
        /// l_1 to l_20 give twenty ids, the same count as the level buttons that the LevelSelect
        /// and MainMenu scenes build.
        /// </summary>
        public const string l_1 = "l_1";
        public const string l_2 = "l_2";
        public const string l_3 = "l_3";
        public const string l_4 = "l_4";
        public const string l_5 = "l_5";
        public const string l_6 = "l_6";
        public const string l_7 = "l_7";
        public const string l_8 = "l_8";
        public const string l_9 = "l_9";
        public const string l_10 = "l_10";
        public const string l_11 = "l_11";
        public const string l_12 = "l_12";
        public const string l_13 = "l_13";
        public const string l_14 = "l_14";
        public const string l_15 = "l_15";
        public const string l_16 = "l_16";
        public const string l_17 = "l_17";
        public const string l_18 = "l_18";
        public const string l_19 = "l_19";
        public const string l_20 = "l_20";
    }

    /// <summary>
    /// A second nested holder with a single id, written in full as
    /// AlneNorAnalysisManager.Source.MARKET_EVALUATE.
    /// </summary>
    public class Source
    {
        public const string MARKET_EVALUATE = "MARKET_EVALUATE";
    }
}
