/*
 * Holds compile-time string identifiers for achievements, per-level leaderboards, an overall
 * leaderboard and the app package name, so other code can refer to them by name instead of
 * repeating literals. Entries are not in any order, and levels 1 through 15 each have exactly one
 * leaderboard constant.
 */
using UnityEngine;

/// <summary>
/// Since these are const, each value is compiled into the calling code, so editing one requires
/// rebuilding everything that references it.
/// </summary>
public static class loaderConst3DConstants
{
    public const string achievement_advanced_parker = "ACHIEVEMENT_ADVANCED_PARKER_ID";
    public const string leaderboard_level_1 = "LEADERBOARD_LEVEL_1_ID";
    public const string achievement_parking_pro = "ACHIEVEMENT_PARKING_PRO_ID";
    public const string package_name = "com.example.loaderconstructionparking";
    public const string leaderboard_level_4 = "LEADERBOARD_LEVEL_4_ID";
    public const string achievement_parking_rookie = "ACHIEVEMENT_PARKING_ROOKIE_ID";
    public const string leaderboard_level_6 = "LEADERBOARD_LEVEL_6_ID";
    public const string leaderboard_level_7 = "LEADERBOARD_LEVEL_7_ID";
    public const string leaderboard_level_8 = "LEADERBOARD_LEVEL_8_ID";
    public const string leaderboard_level_9 = "LEADERBOARD_LEVEL_9_ID";
    public const string leaderboard_level_2 = "LEADERBOARD_LEVEL_2_ID";
    public const string leaderboard_level_3 = "LEADERBOARD_LEVEL_3_ID";
    public const string leaderboard_level_12 = "LEADERBOARD_LEVEL_12_ID";
    public const string leaderboard_level_5 = "LEADERBOARD_LEVEL_5_ID";
    /// <summary>
    /// This is the only leaderboard constant not tied to a level number.
    /// </summary>
    public const string leaderboard_all_times = "LEADERBOARD_ALL_TIMES_ID";
    public const string achievement_parking_greenhorn = "ACHIEVEMENT_PARKING_GREENHORN_ID";
    public const string leaderboard_level_10 = "LEADERBOARD_LEVEL_10_ID";
    public const string leaderboard_level_11 = "LEADERBOARD_LEVEL_11_ID";
    public const string achievement_parking_expert = "ACHIEVEMENT_PARKING_EXPERT_ID";
    public const string leaderboard_level_13 = "LEADERBOARD_LEVEL_13_ID";
    public const string leaderboard_level_14 = "LEADERBOARD_LEVEL_14_ID";
    public const string leaderboard_level_15 = "LEADERBOARD_LEVEL_15_ID";
}
