using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

namespace Scripts.Network
{
	/// <summary>
	/// The room listener: asks for a quick game, the invitation screen or the inbox, and hands each
	/// message to the SendandRecive receiver that its first byte names.
	/// </summary>
	public class NetController : RealTimeMultiplayerListener
	{

		public static void QuickGame ()
		{
			PlayGamesPlatform.Instance.RealTime.CreateQuickGame (1, 1, 0, new NetController ());
		}

		public static void CreateInvitationScreen ()
		{
			PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen (1, 1, 0, new NetController ());
		}

		public static void AcceptFromInbox ()
		{
			PlayGamesPlatform.Instance.RealTime.AcceptFromInbox (new NetController ());
		}

		public void OnRoomConnected (bool success)
		{
			if (success) {
				StartNetwork.connectRoom = true;
			}
		}

		public void OnRealTimeMessageReceived (bool isReliable, string senderId, byte[] data)
		{
			switch (data [0]) {
			case 0:
				SendandRecive.ReceiveId ();
				break;
			case 1:
				SendandRecive.Receivetar (data [1]);
				break;
			case 2:
				SendandRecive.ReceiveINOut (data [1]);
				break;
			case 3:
				SendandRecive.ReceiveCoinSelect (data [1]);
				break;
			case 4:
				SendandRecive.ReceiveCoinUndo ();
				break;
			case 5:
				SendandRecive.ReceiveTurnChange ();
				break;
			case 6:
				SendandRecive.ReceiveBetCom ();
				break;
			}
		}

	}

}
