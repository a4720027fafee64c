namespace Scripts
{
    /// <summary>
    /// String constants for achievements and a leaderboard; const values are compiled into each
    /// caller, so a changed value needs callers rebuilt.
    /// </summary>
    public static class GPGSIds
    {
        /// <summary>
        /// Ten achievement constants cover levels 1 to 10, and the number in each name matches the
        /// number in its string.
        /// </summary>
        public const string achievement_level_1 = "ACHIEVEMENT_LEVEL_1_ID";
        public const string achievement_level_2 = "ACHIEVEMENT_LEVEL_2_ID";
        public const string achievement_level_3 = "ACHIEVEMENT_LEVEL_3_ID";
        public const string achievement_level_4 = "ACHIEVEMENT_LEVEL_4_ID";
        public const string achievement_level_5 = "ACHIEVEMENT_LEVEL_5_ID";
        public const string achievement_level_6 = "ACHIEVEMENT_LEVEL_6_ID";
        public const string achievement_level_7 = "ACHIEVEMENT_LEVEL_7_ID";
        public const string achievement_level_8 = "ACHIEVEMENT_LEVEL_8_ID";
        public const string achievement_level_9 = "ACHIEVEMENT_LEVEL_9_ID";
        public const string achievement_level_10 = "ACHIEVEMENT_LEVEL_10_ID";
        /// <summary>
        /// The single leaderboard constant.
        /// </summary>
        public const string leaderboard_mankatha_master = "LEADERBOARD_MANKATHA_MASTER_ID";
    }
}
