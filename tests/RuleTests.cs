using System.Collections.Generic;
using Cyvizo.Util.Messagin;
using Xunit;

public class RuleTests : Host {
	class Counter : Updatable {
		public int updates;
		public System.Action onUpdate = () => {};
		public void UpdateMe () { updates++; onUpdate(); }
	}

	[Fact]
	public void MessageBusHandlerMayUnsubscribeWhileNotified () {
		List<string> calls = new List<string>();
		System.Action<object> first = null;
		first = data => { calls.Add("first"); MessageBus.Instance.UnSubscribe<PlayerDead>(first); };
		MessageBus.Instance.Subscribe<PlayerDead>(first);
		MessageBus.Instance.Subscribe<PlayerDead>(data => calls.Add("second"));
		MessageBus.Instance.Notify<PlayerDead>(null);
		MessageBus.Instance.Notify<PlayerDead>(null);
		MessageBus.Instance.Notify<PlayerWinLevel>(null);
		Assert.Equal(new[] { "first", "second", "second" }, calls);
	}

	[Fact]
	public void UpdaterRemovesAfterTheRound () {
		Updater updater = new Updater();
		Counter a = new Counter(), b = new Counter();
		a.onUpdate = () => updater.UnSubscribe(a);
		updater.Subscribe(a);
		updater.Subscribe(b);
		updater.Update();
		updater.Update();
		Assert.Equal(1, a.updates);
		Assert.Equal(2, b.updates);
	}
}
