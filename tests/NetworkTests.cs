/*
 * Drives a NetController with four-byte real-time messages from the peer "Alice" in multiplayer
 * mode, and checks the effect each leading code byte is expected to have on the scene and on the
 * shared static state.
 */
using Scripts.Network;
using Scripts.Soloplay;
using UnityEngine.UI;
using Xunit;

public class NetworkTests
{
	[Fact]
	public void EachMessageCodeReachesItsReceiver ()
	{
		// Mode 1 and both balances are set before Game.Load so the scene starts from them.
		MainMenu.scenenumber = 1;
		StoreandRetrieve.Player_Score = StoreandRetrieve.Android_Score = 50;
		Game.Load (MainMenu.playmulti);
		// Code 5 at the end is expected to clear this id back to 0.
		StartNetwork.my_id = 1;
		StartNetwork.names = new[] { "Alice", "Bob" };
		NetController listener = new NetController ();
		listener.OnRealTimeMessageReceived (true, "Alice", new byte[] { 1, 7, 0, 0 });
		listener.OnRealTimeMessageReceived (true, "Alice", new byte[] { 0, 0, 0, 0 });
		// By 6.5 s the target must show C7, the card sent with code 1, while the In/Out panel
		// stays hidden.
		Game.Run (6.5f);
		Assert.Equal ("C7", Game.Get<Image> ("Target").sprite.name);
		Assert.False (Game.Shown ("InOutPanel"));
		listener.OnRealTimeMessageReceived (true, "Alice", new byte[] { 2, 3, 0, 0 });
		Assert.Equal ("Alice In", Game.Text ("PlayerSide"));
		listener.OnRealTimeMessageReceived (true, "Alice", new byte[] { 3, 3, 0, 0 });
		// Code 3 with value 3 stakes 10, the same total coin position 3 gives in solo play.
		Assert.Equal (10, StoreandRetrieve.totalbet_amount);
		Game.Run (1.1f);
		listener.OnRealTimeMessageReceived (true, "Alice", new byte[] { 4, 0, 0, 0 });
		// Code 4 is expected to undo the stake back to 0.
		Assert.Equal (0, StoreandRetrieve.totalbet_amount);
		Game.Run (1.1f);
		listener.OnRealTimeMessageReceived (true, "Alice", new byte[] { 3, 0, 0, 0 });
		Game.Run (1.1f);
		listener.OnRealTimeMessageReceived (true, "Alice", new byte[] { 6, 0, 0, 0 });
		Game.Run (1.2f);
		// Code 6 is expected to start the deal, so InCard has a sprite 1.2 s later.
		Assert.NotNull (Game.Get<Image> ("InCard").sprite);
		listener.OnRealTimeMessageReceived (true, "Alice", new byte[] { 5, 0, 0, 0 });
		Assert.Equal (0, StartNetwork.my_id);
	}
}
