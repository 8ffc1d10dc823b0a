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
            Score score1 = new RangeScore(world.ID + "waterDrop",
                new RangeScore.SRange(0, 1));
            world.AddScore(score1);
            score1.Inc(1);
            score1.Dec(1);
            score1.Reset(true);

            Score score2 = new Score(world.ID + "enemiesStepped");
            world.AddScore(score2);
            score2.Inc(1);
            score2.Dec(1);
            score2.Reset(true);

            Score score3 = new Score(world.ID + "timePlayed");
            world.AddScore(score3);
            score3.Inc(1);
            score3.Dec(1);
            score3.Reset(true);

            Score score4 = new Score(world.ID + "attempts");
            world.AddScore(score4);
            score4.Inc(1);
            score4.Dec(1);
            score4.Reset(true);

            Score score5 = new Score(world.ID + "percentage");
            world.AddScore(score5);
            score5.Inc(1);
            score5.Dec(1);
            score5.Reset(true);
        }

        private void AddGates(World prevLevel, World level, int pos) {
            Gate balanceGateLevel = new BalanceGate(level.ID + "BalanceGate", "elvin_lvl" + (pos + 1), 1);
            Gate completeLevelGate = new WorldCompletionGate(level.ID + "WorldGate", prevLevel.ID);
            Gate gateLevel = new GatesListOR(level.ID + "OrGate", new List<Gate>{balanceGateLevel, completeLevelGate});
            level.Gate = gateLevel;
        }
    }
}
