/*
 * Drives one level entry in level selection. It shows the summary when the level's gate is open
 * and the lock otherwise, and it shows the key button only once the previous level's gate is open.
 * It checks once in Start and again on each gate-opened event until destroyed.
 */
using Scripts.Common;
using Soomla.Levelup;
using UnityEngine;
using UnityEngine.UI;

public class LevelSectionManager : MonoBehaviour {
    public WorldIndex worldIndex;

    public RectTransform levelSummary;
    public RectTransform levelLock;
    public RectTransform buyPopup;

    public RectTransform keyButton;

    public Text LevelName;

    private Gate myGate;
    private Gate previousGate;

    public int CurrentWorldIndex {
        get {
            return (int)worldIndex;
        }
    }

    void Start () {
        // worldIndex is 1-based here, so Level3 reads name index 2.
        LevelName.text = LevelNames.Names[CurrentWorldIndex - 1];

        myGate = SoomlaLevelUp.GetWorld("Level" + CurrentWorldIndex).Gate;
        // Level1 has no gate, so a previous gate exists only from Level3 on; for Level2 the key
        // button is never hidden.
        if (CurrentWorldIndex >= 3) {
            previousGate = SoomlaLevelUp.GetWorld("Level" + (CurrentWorldIndex - 1)).Gate;
	    }

        LevelUpEvents.OnGateOpened += ActivatePanelsIfGateIsOpen;
        // For Level1 myGate is null, so isMyGate returns false and the panels keep their scene
        // state.
        ActivatePanelsIfGateIsOpen(myGate);
    }

    private void ActivatePanelsIfGateIsOpen(Gate g){
        if (isMyGate(g)) {
            if (g == null || g.IsOpen()){
                levelSummary.gameObject.SetActive(true);
                levelLock.gameObject.SetActive(false);
                buyPopup.gameObject.SetActive(false);
            } else {
                levelSummary.gameObject.SetActive(false);
                levelLock.gameObject.SetActive(true);
                keyButton.gameObject.SetActive(true);

                // If the previous level is still locked, no key button is shown yet; when the
                // previous gate opens later, the branch below shows it.
                if (previousGate != null && !previousGate.IsOpen()) {
                    keyButton.gameObject.SetActive(false);
                }
            }
        } else if (isPreviousGate(g)) {
            keyButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Gates are matched by ID, not by reference.
    /// </summary>
    private bool isMyGate(Gate g){
        if (g == null || myGate == null) {
            return false;
        }

        return g.ID.Equals(myGate.ID);
    }

    private bool isPreviousGate(Gate g){
        if (g == null || previousGate == null) {
            return false;
        }

        return g.ID.Equals(previousGate.ID);
    }

    void OnDestroy() {
        LevelUpEvents.OnGateOpened -= ActivatePanelsIfGateIsOpen;
    }
}
