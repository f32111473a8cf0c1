/*
 * Holds a fixed table of string constants, one per achievement and leaderboard, that other code
 * reads by name; nothing here runs or keeps state. The achievement names split into two series,
 * points thresholds and assets thresholds, and each value is the upper-case form of its name
 * followed by _ID. Since every member is a public const, the C# compiler copies each literal into
 * every caller at build time, so a changed value only reaches code that is rebuilt.
 */
namespace Scripts
{
	/// <summary>
	/// Being static and holding only constants, the class cannot be instantiated and has no
	/// initialization order to respect; callers write GPGSIds followed by the member name.
	/// </summary>
	public static class GPGSIds
	{
		/// <summary>
		/// The points series covers 10, 20 and 50, then every multiple of 20 from 100 to 1040; for
		/// example 120, 140 and 160 sit between 100 and 180, and 1020 and 1040 extend past 1000.
		/// </summary>
		public const string achievement_100_assets = "ACHIEVEMENT_100_ASSETS_ID";
		public const string achievement_100_points = "ACHIEVEMENT_100_POINTS_ID";
		/// <summary>
		/// The assets series covers 10, 20 and 50, then every multiple of 100 from 100 to 1000, so
		/// there is no 120_assets or 1040_assets, and naming one fails at compile time rather than
		/// at run time.
		/// </summary>
		public const string achievement_10_assets = "ACHIEVEMENT_10_ASSETS_ID";
		public const string achievement_10_points = "ACHIEVEMENT_10_POINTS_ID";
		public const string achievement_120_points = "ACHIEVEMENT_120_POINTS_ID";
		public const string achievement_140_points = "ACHIEVEMENT_140_POINTS_ID";
		public const string achievement_160_points = "ACHIEVEMENT_160_POINTS_ID";
		public const string achievement_180_points = "ACHIEVEMENT_180_POINTS_ID";
		/// <summary>
		/// Declaration order is not numeric: the 1000-level entries follow 180 here. Members are
		/// looked up by name, so reordering or inserting lines changes no value.
		/// </summary>
		public const string achievement_1000_assets = "ACHIEVEMENT_1000_ASSETS_ID";
		public const string achievement_1000_points = "ACHIEVEMENT_1000_POINTS_ID";
		public const string achievement_1020_points = "ACHIEVEMENT_1020_POINTS_ID";
		public const string achievement_1040_points = "ACHIEVEMENT_1040_POINTS_ID";
		public const string achievement_200_assets = "ACHIEVEMENT_200_ASSETS_ID";
		public const string achievement_200_points = "ACHIEVEMENT_200_POINTS_ID";
		public const string achievement_20_assets = "ACHIEVEMENT_20_ASSETS_ID";
		public const string achievement_20_points = "ACHIEVEMENT_20_POINTS_ID";
		public const string achievement_220_points = "ACHIEVEMENT_220_POINTS_ID";
		public const string achievement_240_points = "ACHIEVEMENT_240_POINTS_ID";
		public const string achievement_260_points = "ACHIEVEMENT_260_POINTS_ID";
		public const string achievement_280_points = "ACHIEVEMENT_280_POINTS_ID";
		public const string achievement_300_assets = "ACHIEVEMENT_300_ASSETS_ID";
		public const string achievement_300_points = "ACHIEVEMENT_300_POINTS_ID";
		public const string achievement_320_points = "ACHIEVEMENT_320_POINTS_ID";
		public const string achievement_340_points = "ACHIEVEMENT_340_POINTS_ID";
		public const string achievement_360_points = "ACHIEVEMENT_360_POINTS_ID";
		public const string achievement_380_points = "ACHIEVEMENT_380_POINTS_ID";
		public const string achievement_400_assets = "ACHIEVEMENT_400_ASSETS_ID";
		public const string achievement_400_points = "ACHIEVEMENT_400_POINTS_ID";
		public const string achievement_420_points = "ACHIEVEMENT_420_POINTS_ID";
		public const string achievement_440_points = "ACHIEVEMENT_440_POINTS_ID";
		public const string achievement_460_points = "ACHIEVEMENT_460_POINTS_ID";
		public const string achievement_480_points = "ACHIEVEMENT_480_POINTS_ID";
		public const string achievement_500_assets = "ACHIEVEMENT_500_ASSETS_ID";
		public const string achievement_500_points = "ACHIEVEMENT_500_POINTS_ID";
		public const string achievement_50_assets = "ACHIEVEMENT_50_ASSETS_ID";
		public const string achievement_50_points = "ACHIEVEMENT_50_POINTS_ID";
		public const string achievement_520_points = "ACHIEVEMENT_520_POINTS_ID";
		public const string achievement_540_points = "ACHIEVEMENT_540_POINTS_ID";
		public const string achievement_560_points = "ACHIEVEMENT_560_POINTS_ID";
		public const string achievement_580_points = "ACHIEVEMENT_580_POINTS_ID";
		public const string achievement_600_assets = "ACHIEVEMENT_600_ASSETS_ID";
		public const string achievement_600_points = "ACHIEVEMENT_600_POINTS_ID";
		public const string achievement_620_points = "ACHIEVEMENT_620_POINTS_ID";
		public const string achievement_640_points = "ACHIEVEMENT_640_POINTS_ID";
		public const string achievement_660_points = "ACHIEVEMENT_660_POINTS_ID";
		public const string achievement_680_points = "ACHIEVEMENT_680_POINTS_ID";
		public const string achievement_700_assets = "ACHIEVEMENT_700_ASSETS_ID";
		public const string achievement_700_points = "ACHIEVEMENT_700_POINTS_ID";
		public const string achievement_720_points = "ACHIEVEMENT_720_POINTS_ID";
		public const string achievement_740_points = "ACHIEVEMENT_740_POINTS_ID";
		public const string achievement_760_points = "ACHIEVEMENT_760_POINTS_ID";
		public const string achievement_780_points = "ACHIEVEMENT_780_POINTS_ID";
		public const string achievement_800_assets = "ACHIEVEMENT_800_ASSETS_ID";
		public const string achievement_800_points = "ACHIEVEMENT_800_POINTS_ID";
		public const string achievement_820_points = "ACHIEVEMENT_820_POINTS_ID";
		public const string achievement_840_points = "ACHIEVEMENT_840_POINTS_ID";
		public const string achievement_860_points = "ACHIEVEMENT_860_POINTS_ID";
		public const string achievement_880_points = "ACHIEVEMENT_880_POINTS_ID";
		public const string achievement_900_assets = "ACHIEVEMENT_900_ASSETS_ID";
		public const string achievement_900_points = "ACHIEVEMENT_900_POINTS_ID";
		public const string achievement_920_points = "ACHIEVEMENT_920_POINTS_ID";
		public const string achievement_940_points = "ACHIEVEMENT_940_POINTS_ID";
		public const string achievement_960_points = "ACHIEVEMENT_960_POINTS_ID";
		public const string achievement_980_points = "ACHIEVEMENT_980_POINTS_ID";
		/// <summary>
		/// Both leaderboard entries follow the same naming scheme as the achievements. The
		/// first-class one keeps an underscore between each word in both its name and its value.
		/// </summary>
		public const string leaderboard_first_class_businessmen = "LEADERBOARD_FIRST_CLASS_BUSINESSMEN_ID";
		public const string leaderboard_highscore = "LEADERBOARD_HIGHSCORE_ID";
	}
}
