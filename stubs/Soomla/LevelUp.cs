// Stand-in for Soomla LevelUp, which no registry serves: worlds, scores and gates, kept in memory for the run.
using System;
using System.Collections.Generic;
using Soomla.Store;

namespace Soomla.Levelup {
	public static class SoomlaLevelUp {
		static World main;

		public static void Initialize (World mainWorld) { main = mainWorld; }

		public static World GetWorld (string id) { return main == null ? null : main.Find(id); }
	}

	public static class LevelUpEvents {
		public static Action<Gate> OnGateOpened;
	}

	public class World {
		List<World> inner = new List<World>();
		bool completed;

		public string ID;
		public Dictionary<string, Score> Scores = new Dictionary<string, Score>();
		public Gate Gate { get; set; }

		public World (string id) { ID = id; }

		public void AddScore (Score score) { Scores[score.ID] = score; }
		public void AddInnerWorld (World world) { inner.Add(world); }
		public World GetInnerWorldAt (int index) { return inner[index]; }
		public bool IsCompleted () { return completed; }

		public void SetCompleted (bool completed) {
			this.completed = completed;
			Gate.OpenNew();
		}

		internal World Find (string id) {
			if (ID == id) return this;
			foreach (World w in inner) {
				World found = w.Find(id);
				if (found != null) return found;
			}
			return null;
		}
	}

	public class Score {
		protected double running;

		public string ID;
		// The best saved value, below 0 until one is saved.
		public double Record = -1;

		public Score (string id) { ID = id; }

		public virtual void Inc (double amount) { running += amount; }
		public virtual void Dec (double amount) { running -= amount; }

		public void Reset (bool save) {
			if (save && running > Record) Record = running;
			running = 0;
		}
	}

	public class RangeScore : Score {
		public struct SRange {
			public double Min, Max;

			public SRange (double min, double max) { Min = min; Max = max; }
		}

		SRange range;

		public RangeScore (string id, SRange range) : base(id) { this.range = range; }

		public override void Inc (double amount) { running = Math.Min(range.Max, Math.Max(range.Min, running + amount)); }
		public override void Dec (double amount) { running = Math.Min(range.Max, Math.Max(range.Min, running - amount)); }
	}

	public abstract class Gate {
		static List<Gate> gates = new List<Gate>();
		bool opened;

		public string ID;

		protected Gate (string id) {
			ID = id;
			gates.Add(this);
		}

		public abstract bool IsOpen ();

		// Raises OnGateOpened for each gate that has turned open.
		internal static void OpenNew () {
			foreach (Gate g in gates.ToArray()) {
				if (g.opened || !g.IsOpen()) continue;
				g.opened = true;
				if (LevelUpEvents.OnGateOpened != null) LevelUpEvents.OnGateOpened(g);
			}
		}
	}

	public class BalanceGate : Gate {
		string itemId;
		int balance;

		public BalanceGate (string id, string itemId, int balance) : base(id) {
			this.itemId = itemId;
			this.balance = balance;
		}

		public override bool IsOpen () { return StoreInventory.GetItemBalance(itemId) >= balance; }
	}

	public class WorldCompletionGate : Gate {
		string worldId;

		public WorldCompletionGate (string id, string worldId) : base(id) { this.worldId = worldId; }

		public override bool IsOpen () {
			World w = SoomlaLevelUp.GetWorld(worldId);
			return w != null && w.IsCompleted();
		}
	}

	public class GatesListOR : Gate {
		List<Gate> list;

		public GatesListOR (string id, List<Gate> gates) : base(id) { list = gates; }

		public override bool IsOpen () { return list.Exists(g => g.IsOpen()); }
	}
}
