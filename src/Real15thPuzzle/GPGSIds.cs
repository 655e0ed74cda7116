/*
 * Holds a fixed set of string constants, one per achievement or leaderboard, so other code can
 * pass an identifier by field name instead of repeating the literal. The class has no state or
 * behaviour and only groups 48 const fields, 16 prefixed achievement_ and 32 prefixed
 * leaderboard_, in no particular order.
 */
namespace Real15thPuzzle
{
    /// <summary>
    /// Being static with only const members, the class cannot be instantiated and every field is a
    /// compile-time constant. C# copies each value into any assembly that uses it, so a changed
    /// value here takes effect elsewhere only after those callers are rebuilt.
    /// </summary>
    public static class GPGSIds
    {
        /// <summary>
        /// Each value is its field name in upper case with _ID appended, and a new entry should
        /// follow that pattern to match the rest. Achievement names pair two stems,
        /// i_like_to_move_it and im_living_here, each plain and with _ii, across four modes:
        /// puzzle, short_puzzle, classic_15th and jump_15th. That gives 2 × 2 × 4 = 16
        /// achievements.
        /// </summary>
        public const string achievement_im_living_here_jump_15th = "ACHIEVEMENT_IM_LIVING_HERE_JUMP_15TH_ID";
        /// <summary>
        /// Leaderboard names combine time or moves, one of four modes (15th, jump_15th, switch,
        /// short_switch) and a board size from 3x3 to 6x6. That gives 2 × 4 × 4 = 32 combinations,
        /// each present exactly once, so a caller can build the field it needs from those three
        /// parts.
        /// </summary>
        public const string leaderboard_time_jump_15th_5x5 = "LEADERBOARD_TIME_JUMP_15TH_5X5_ID";
        public const string achievement_i_like_to_move_it_short_puzzle = "ACHIEVEMENT_I_LIKE_TO_MOVE_IT_SHORT_PUZZLE_ID";
        public const string achievement_im_living_here_ii_puzzle = "ACHIEVEMENT_IM_LIVING_HERE_II_PUZZLE_ID";
        public const string leaderboard_time_15th_3x3 = "LEADERBOARD_TIME_15TH_3X3_ID";
        public const string leaderboard_moves_15th_6x6 = "LEADERBOARD_MOVES_15TH_6X6_ID";
        public const string leaderboard_time_short_switch_3x3 = "LEADERBOARD_TIME_SHORT_SWITCH_3X3_ID";
        public const string achievement_im_living_here_ii_short_puzzle = "ACHIEVEMENT_IM_LIVING_HERE_II_SHORT_PUZZLE_ID";
        public const string leaderboard_time_short_switch_6x6 = "LEADERBOARD_TIME_SHORT_SWITCH_6X6_ID";
        public const string achievement_im_living_here_puzzle = "ACHIEVEMENT_IM_LIVING_HERE_PUZZLE_ID";
        public const string leaderboard_time_15th_6x6 = "LEADERBOARD_TIME_15TH_6X6_ID";
        public const string achievement_i_like_to_move_it_ii_classic_15th = "ACHIEVEMENT_I_LIKE_TO_MOVE_IT_II_CLASSIC_15TH_ID";
        public const string leaderboard_time_jump_15th_4x4 = "LEADERBOARD_TIME_JUMP_15TH_4X4_ID";
        public const string leaderboard_moves_15th_5x5 = "LEADERBOARD_MOVES_15TH_5X5_ID";
        public const string leaderboard_moves_short_switch_6x6 = "LEADERBOARD_MOVES_SHORT_SWITCH_6X6_ID";
        public const string achievement_i_like_to_move_it_puzzle = "ACHIEVEMENT_I_LIKE_TO_MOVE_IT_PUZZLE_ID";
        public const string achievement_i_like_to_move_it_classic_15th = "ACHIEVEMENT_I_LIKE_TO_MOVE_IT_CLASSIC_15TH_ID";
        public const string leaderboard_time_jump_15th_6x6 = "LEADERBOARD_TIME_JUMP_15TH_6X6_ID";
        public const string achievement_im_living_here_short_puzzle = "ACHIEVEMENT_IM_LIVING_HERE_SHORT_PUZZLE_ID";
        public const string leaderboard_moves_switch_4x4 = "LEADERBOARD_MOVES_SWITCH_4X4_ID";
        public const string achievement_i_like_to_move_it_jump_15th = "ACHIEVEMENT_I_LIKE_TO_MOVE_IT_JUMP_15TH_ID";
        public const string achievement_im_living_here_ii_classic_15th = "ACHIEVEMENT_IM_LIVING_HERE_II_CLASSIC_15TH_ID";
        public const string leaderboard_time_jump_15th_3x3 = "LEADERBOARD_TIME_JUMP_15TH_3X3_ID";
        public const string achievement_i_like_to_move_it_ii_jump_15th = "ACHIEVEMENT_I_LIKE_TO_MOVE_IT_II_JUMP_15TH_ID";
        /// <summary>
        /// The order of entries carries no meaning, since callers reach each one by its field name,
        /// so a new entry can go anywhere in the list.
        /// </summary>
        public const string leaderboard_moves_15th_4x4 = "LEADERBOARD_MOVES_15TH_4X4_ID";
        public const string leaderboard_moves_switch_5x5 = "LEADERBOARD_MOVES_SWITCH_5X5_ID";
        public const string leaderboard_moves_jump_15th_5x5 = "LEADERBOARD_MOVES_JUMP_15TH_5X5_ID";
        public const string leaderboard_moves_short_switch_5x5 = "LEADERBOARD_MOVES_SHORT_SWITCH_5X5_ID";
        public const string achievement_i_like_to_move_it_ii_puzzle = "ACHIEVEMENT_I_LIKE_TO_MOVE_IT_II_PUZZLE_ID";
        public const string leaderboard_time_switch_5x5 = "LEADERBOARD_TIME_SWITCH_5X5_ID";
        public const string leaderboard_time_short_switch_5x5 = "LEADERBOARD_TIME_SHORT_SWITCH_5X5_ID";
        public const string leaderboard_time_short_switch_4x4 = "LEADERBOARD_TIME_SHORT_SWITCH_4X4_ID";
        public const string leaderboard_moves_15th_3x3 = "LEADERBOARD_MOVES_15TH_3X3_ID";
        public const string achievement_im_living_here_classic_15th = "ACHIEVEMENT_IM_LIVING_HERE_CLASSIC_15TH_ID";
        public const string leaderboard_moves_switch_3x3 = "LEADERBOARD_MOVES_SWITCH_3X3_ID";
        public const string leaderboard_moves_jump_15th_4x4 = "LEADERBOARD_MOVES_JUMP_15TH_4X4_ID";
        public const string leaderboard_moves_short_switch_4x4 = "LEADERBOARD_MOVES_SHORT_SWITCH_4X4_ID";
        public const string leaderboard_time_15th_5x5 = "LEADERBOARD_TIME_15TH_5X5_ID";
        public const string leaderboard_time_switch_4x4 = "LEADERBOARD_TIME_SWITCH_4X4_ID";
        public const string achievement_im_living_here_ii_jump_15th = "ACHIEVEMENT_IM_LIVING_HERE_II_JUMP_15TH_ID";
        public const string leaderboard_moves_switch_6x6 = "LEADERBOARD_MOVES_SWITCH_6X6_ID";
        public const string leaderboard_moves_jump_15th_3x3 = "LEADERBOARD_MOVES_JUMP_15TH_3X3_ID";
        public const string leaderboard_moves_short_switch_3x3 = "LEADERBOARD_MOVES_SHORT_SWITCH_3X3_ID";
        public const string leaderboard_time_15th_4x4 = "LEADERBOARD_TIME_15TH_4X4_ID";
        public const string leaderboard_moves_jump_15th_6x6 = "LEADERBOARD_MOVES_JUMP_15TH_6X6_ID";
        public const string leaderboard_time_switch_3x3 = "LEADERBOARD_TIME_SWITCH_3X3_ID";
        public const string leaderboard_time_switch_6x6 = "LEADERBOARD_TIME_SWITCH_6X6_ID";
        /// <summary>
        /// No two fields share a value, so code that maps a value back to its field finds at most
        /// one match.
        /// </summary>
        public const string achievement_i_like_to_move_it_ii_short_puzzle = "ACHIEVEMENT_I_LIKE_TO_MOVE_IT_II_SHORT_PUZZLE_ID";
    }
}
