/// <summary>
/// Per-level counters that GameManager fills and passes to end screens.
/// </summary>
public class GameStats {
	public int levelIndex;
	public int steppedEnemies;
	public int attempts;
	public int percentage;
	public bool waterDropAchieved;
}
