/*
 * Point values used when scoring wins, water drops and stomps.
 */
using UnityEngine;

namespace elvin.game
{
	public class PointsConstants
	{
		public const int PointsPerWinLevel = 10000;
		public const int PointsPerWaterDrop = 3000;
		public const int PointsPerEnemy = 1;
	}
}
