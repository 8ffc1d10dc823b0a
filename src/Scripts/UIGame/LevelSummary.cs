/*
 * Shows a level's saved results, read through a SoomlaScoreManager for this world index: the
 * full-drop image when the water drop was achieved, and the stored percentage.
 */
using Scripts.Common;
using Scripts.Game;
using UnityEngine;
using UnityEngine.UI;

public class LevelSummary : MonoBehaviour {
    public WorldIndex worldIndex;

    public Image dropFull;

    public Text percentageText;

    private IScoreManager scoreManager;

    public int CurrentWorldIndex {
        get {
            return (int)worldIndex;
        }
    }


	void Start () {
	    scoreManager = new SoomlaScoreManager(CurrentWorldIndex);

        if (scoreManager.IsWaterDropAchieved()) {
            dropFull.gameObject.SetActive(true);
        }

        double percentage = scoreManager.GetPercentage();
        // Negative values show as 0, so -1 gives "0%".
        percentageText.text = ((percentage < 0) ? 0 : percentage) + "%";
	}
}
