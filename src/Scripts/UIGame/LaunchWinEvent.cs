/*
 * Publishes a PlayerWinLevel message with a null payload on the MessageBus whenever LaunchEvent is
 * called.
 */
using Cyvizo.Util.Messagin;
using UnityEngine;

public class LaunchWinEvent : MonoBehaviour {
	public LaunchWinEvent () {
		
	}
	
	public void LaunchEvent () {
		MessageBus.Instance.Notify<PlayerWinLevel>(null);
	}
}
