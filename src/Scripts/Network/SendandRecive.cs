/*
 * Encodes multiplayer game actions as 4-byte messages sent to every peer through Play Games
 * real-time multiplayer, and applies received actions to the ShuffleCards and SelectCards
 * components. Byte 0 tags the action: 0 id, 1 target, 2 in or out, 3 coin select, 4 undo, 5 turn
 * change, 6 bet complete. Byte 1 carries a value where one is needed. The static receive methods
 * depend on Start having cached both components from the object named Shuffling.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;
using GooglePlayGames.BasicApi.Multiplayer;
using Scripts.Soloplay;

namespace Scripts.Network
{
	public class SendandRecive : MonoBehaviour
	{
		public static bool reliable;
		public static ShuffleCards shuffleCards;
		public static SelectCards selectCards;

		void Start ()
		{

			reliable = true;

			shuffleCards = GameObject.Find ("Shuffling").GetComponent<ShuffleCards> ();
			selectCards = GameObject.Find ("Shuffling").GetComponent<SelectCards> ();

		}

		// Update is called once per frame
		void Update ()
		{

		}

		public static void ReceiveId ()
		{

			shuffleCards.OnMeSubbu ();

		}

		public static void Receivetar (byte data)
		{

			shuffleCards.setvalue (data);
		}

		public static void SendId ()
		{

			byte[] id = new byte[4];
			id [0] = 0;
			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, id);

		}

		public static void sendtar (int val)
		{

			byte[] tar = new byte[4];
			tar [0] = 1;
			// The cast keeps only the low 8 bits, so only values 0 to 255 arrive unchanged; for
			// example, 300 is sent as 44.
			tar [1] = (byte)val;
			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, tar);


		}

		public static void ReceiveINOut (byte data)
		{
			// Only 2 (choose out) and 3 (choose in) act; any other value is ignored.
			if (data == 2) {
				shuffleCards.chooseOut ();
			} else if (data == 3) {
				shuffleCards.chooseIn ();
			}

		}

		public static void sendInorOut (int val)
		{

			byte[] inOut = new byte[4];
			inOut [0] = 2;
			inOut [1] = (byte)val;
			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, inOut);
		}

		public static void sendCoinSelect (int val)
		{

			byte[] coinSel = new byte[4];
			coinSel [0] = 3;
			coinSel [1] = (byte)val;
			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, coinSel);

		}

		public static void ReceiveCoinSelect (int pos)
		{
			selectCards.movecasionovinoth (pos);
		}

		public static void sendCoinUndo ()
		{

			byte[] coinUndo = new byte[4];
			coinUndo [0] = 4;
			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, coinUndo);
		}

		public static void ReceiveCoinUndo ()
		{
			selectCards.Undo ();
		}

		public static void sendTurnChange ()
		{

			// The sender sets its own id to 1 and the receiver's ReceiveTurnChange sets that
			// peer's id to 0, so the two sides end up with different ids.
			StartNetwork.my_id = 1;
			byte[] turnChange = new byte[4];
			turnChange [0] = 5;

			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, turnChange);


		}

		public static void ReceiveTurnChange ()
		{
			StartNetwork.my_id = 0;
		}

		public static void sendBetCom ()
		{

			byte[] betCom = new byte[4];
			betCom [0] = 6;

			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, betCom);


		}
		public static void ReceiveBetCom ()
		{
			selectCards.betComp ();
		}


	
	}

}
