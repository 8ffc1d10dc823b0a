/*
 * Builds the level-up world tree passed to the level-up initializer: a root MainWorld with a
 * MainScore and ten inner worlds, Level1 to Level10. Every level carries five scores whose IDs are
 * the level ID plus a suffix, such as Level3waterDrop. Every level except Level1 gets a gate.
 */
using System.Collections.Generic;
using Soomla.Levelup;

namespace Scripts.SoomlaImpl
{
    public class ElvinWorld {
        private World mainWorld;

        public ElvinWorld() {
        }

        public World CreateWorld() {
            mainWorld = new World("MainWorld");

            Score mainScore = new Score("MainScore");
            mainWorld.AddScore(mainScore);
            mainScore.Inc(1);
            mainScore.Dec(1);
            mainScore.Reset(true);

            AddLevels(mainWorld);

            return mainWorld;
        }

        /// <summary>
        /// Each pass builds level i+1 and gates it on level i, which is already stored at inner
        /// index i-1. For i = 1 that is Level2 gated on Level1, and the loop ends with Level10.
        /// </summary>
        private void AddLevels(World world) {
            World level = new World("Level1");
            AddScoresToLevel(level);
            world.AddInnerWorld(level);

            for (int i = 1; i < 10; i++) {
                World prevWorld = world.GetInnerWorldAt(i - 1);
                World newWorld = new World("Level" + (i + 1));
                AddScoresToLevel(newWorld);
                AddGates(prevWorld, newWorld, i);

                world.AddInnerWorld(newWorld);
            }
        }

        private void AddScoresToLevel(World world) {
            // The range limits this score to values from 0 through 1.
            Score waterDrop = new RangeScore(world.ID + "waterDrop",
                new RangeScore.SRange(0, 1));
            world.AddScore(waterDrop);
            waterDrop.Inc(1);
            waterDrop.Dec(1);
            waterDrop.Reset(true);

            Score enemiesStepped = new Score(world.ID + "enemiesStepped");
            world.AddScore(enemiesStepped);
            enemiesStepped.Inc(1);
            enemiesStepped.Dec(1);
            enemiesStepped.Reset(true);

            Score timePlayed = new Score(world.ID + "timePlayed");
            world.AddScore(timePlayed);
            timePlayed.Inc(1);
            timePlayed.Dec(1);
            timePlayed.Reset(true);

            Score attempts = new Score(world.ID + "attempts");
            world.AddScore(attempts);
            attempts.Inc(1);
            attempts.Dec(1);
            attempts.Reset(true);

            Score percentage = new Score(world.ID + "percentage");
            world.AddScore(percentage);
            percentage.Inc(1);
            percentage.Dec(1);
            percentage.Reset(true);
        }

        /// <summary>
        /// The level opens when either gate opens: owning one unit of the item "elvin_lvl" plus
        /// pos+1, or completing prevLevel. For pos 1, Level2 needs "elvin_lvl2" or completion of
        /// Level1.
        /// </summary>
        private void AddGates(World prevLevel, World level, int pos) {
            Gate balanceGateLevel = new BalanceGate(level.ID + "BalanceGate", "elvin_lvl" + (pos + 1), 1);
            Gate completeLevelGate = new WorldCompletionGate(level.ID + "WorldGate", prevLevel.ID);
            Gate gateLevel = new GatesListOR(level.ID + "OrGate", new List<Gate>{balanceGateLevel, completeLevelGate});
            level.Gate = gateLevel;
        }
    }
}
