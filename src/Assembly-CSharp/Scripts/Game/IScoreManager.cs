/*
 * Contract for the saved progress the game keeps: attempts, time played in ticks, percentage, main
 * score, the water drop, enemies stepped and world completion.
 */
namespace Scripts.Game
{
	public interface IScoreManager
	{
		void IncAndSaveAttempts();
		int GetAttempts();
		void SaveTimePlayed(long ticks);
		long GetTimePlayed();
		void SavePercentage(int percentage);
		int GetPercentage();
		void IncMainScore(int points);
		int GetMainScore();
		bool IsWaterDropAchieved();
		void SetWaterDropAchieved();
		void IncEnemiesStepped(int enemies);
		int GetEnemiesStepped();
		bool IsWorldCompleted();
		void CompleteWorld();
	}
}
