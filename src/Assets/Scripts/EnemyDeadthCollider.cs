/*
 * A death collider that only kills if Elvin is below upDetector, so stomping from above is
 * survived.
 */
using UnityEngine;
using elvin.characters.elvin;

namespace Scripts.Game
{
	public class EnemyDeadthCollider : DeathCollider
	{	
		public Transform upDetector;

		protected override void KillPlayer (Elvin elvin) {
			if(elvin.transform.position.y < upDetector.transform.position.y){
				elvin.ChangeState(elvin.dead);
			}
		}
	}
}
