// The Messenger rules that every job rests on: one table and one signature per name across the
// arities, handlers counted as added, removal, and broadcasts with no listener.
using Xunit;

public class MessengerTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this count starts at zero every time.
	/// </summary>
	int calls;

	void Count() { calls++; }
	void CountInt(int n) { calls += n; }

	public MessengerTests()
	{
		// The event table is static and shared by every Messenger arity, so each test starts from
		// an empty one.
		MessengerInternal.eventTable.Clear();
	}

	[Fact]
	public void OneSignaturePerNameAcrossTheArities()
	{
		// The first listener fixes the name's signature as one int; adds of another arity,
		// removals and broadcasts that don't match throw without changing the entry, so the int
		// broadcast still adds 2.
		Messenger<int>.AddListener("event", CountInt);
		Assert.Throws<MessengerInternal.ListenerException>(() => Messenger.AddListener("event", Count));
		Assert.Throws<MessengerInternal.ListenerException>(() => Messenger<int, int>.AddListener("event", (a, b) => { }));
		Assert.Throws<MessengerInternal.BroadcastException>(() => Messenger<string>.Broadcast("event", "x"));
		Assert.Throws<MessengerInternal.ListenerException>(() => Messenger.RemoveListener("event", Count));
		Messenger<int>.Broadcast("event", 2);
		Assert.Equal(2, calls);
	}

	[Fact]
	public void AHandlerAddedTwiceRunsTwiceAndRemovalTakesOneOff()
	{
		Messenger.AddListener("event", Count);
		Messenger.AddListener("event", Count);
		// Duplicates aren't merged: two adds run the handler twice, and one removal takes off only
		// one copy, so 2 calls become 3.
		Messenger.Broadcast("event");
		Assert.Equal(2, calls);
		Messenger.RemoveListener("event", Count);
		Messenger.Broadcast("event");
		Assert.Equal(3, calls);
	}

	[Fact]
	public void ANameEmptiedOfHandlersIsDropped()
	{
		Messenger.AddListener("event", Count);
		// Removing the last handler deletes the name, which frees it for a new signature; removing
		// from an unknown name throws.
		Messenger.RemoveListener("event", Count);
		Assert.False(MessengerInternal.eventTable.ContainsKey("event"));
		Messenger<int>.AddListener("event", CountInt);
		Messenger<int>.Broadcast("event", 5);
		Assert.Equal(5, calls);
		Assert.Throws<MessengerInternal.ListenerException>(() => Messenger.RemoveListener("unknown", Count));
	}

	[Fact]
	public void ABroadcastWithNoListenerThrowsOnlyWhenOneIsRequired()
	{
		// A broadcast nobody hears does nothing by default and throws only with REQUIRE_LISTENER,
		// at any arity.
		Messenger.Broadcast("nobody");
		Messenger<int, int, int>.Broadcast("nobody", 1, 2, 3);
		Assert.Throws<MessengerInternal.BroadcastException>(() => Messenger.Broadcast("nobody", MessengerMode.REQUIRE_LISTENER));
		Assert.Throws<MessengerInternal.BroadcastException>(() => Messenger<int>.Broadcast("nobody", 1, MessengerMode.REQUIRE_LISTENER));
		Assert.Equal(0, calls);
	}
}
