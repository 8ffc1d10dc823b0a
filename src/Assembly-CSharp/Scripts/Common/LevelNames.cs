/*
 * Ten world display names; index 0 is Goomswood, WorldIndex value 1.
 */
namespace Scripts.Common {
	public class LevelNames {
		public static string[] Names = { "Goomswood", "World 2", "World 3", "World 4", "World 5", "World 6", "World 7", "World 8", "World 9", "World 10" };
	}
}
