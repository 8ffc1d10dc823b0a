/*
 * Component with no behavior: its constructor and Start are both empty.
 */
using GameAnalyticsSDK;
using UnityEngine;

public class FrameRate : MonoBehaviour {
    public FrameRate()
    {
        
    }

	void Start () {
		
	}
}
