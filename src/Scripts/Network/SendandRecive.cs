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
		public static ShuffleCards slcall;
		public static SelectCards sccall;

		void Start ()
		{

			reliable = true;

			slcall = GameObject.Find ("Shuffling").GetComponent<ShuffleCards> ();
			sccall = GameObject.Find ("Shuffling").GetComponent<SelectCards> ();

		}

		// Update is called once per frame
		void Update ()
		{

		}

		public static void ReceiveId ()
		{

			slcall.OnMeSubbu ();

		}

		public static void Receivetar (byte data)
		{

			slcall.setvalue (data);
		}

		public static void SendId ()
		{

			byte[] tar = new byte[4];
			tar [0] = (byte)0;
			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, tar);

		}

		public static void sendtar (int val)
		{

			byte[] tar = new byte[4];
			tar [0] = (byte)1;
			tar [1] = (byte)val;
			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, tar);


		}

		public static void ReceiveINOut (byte dada)
		{
			if (dada == 2) {
				slcall.chooseOut ();
			} else if (dada == 3) {
				slcall.chooseIn ();
			}

		}

		public static void sendInorOut (int val)
		{

			byte[] tar = new byte[4];
			tar [0] = (byte)2;
			tar [1] = (byte)val;
			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, tar);
		}

		public static void sendCoinSelect (int val)
		{

			byte[] coinSel = new byte[4];
			coinSel [0] = (byte)3;
			coinSel [1] = (byte)val;
			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, coinSel);

		}

		public static void RecevieCoinSelect (int pos)
		{
			sccall.movecasionovinoth (pos);
		}

		public static void sendCoinUndo ()
		{

			byte[] coinUndo = new byte[4];
			coinUndo [0] = (byte)4;
			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, coinUndo);
		}

		public static void RecevieCoinUdo ()
		{
			sccall.Undo ();
		}

		public static void sendTurnChange ()
		{

			StartNetwork.my_id = 1;
			byte[] tchn = new byte[4];
			tchn [0] = (byte)5;

			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, tchn);


		}

		public static void ReceiveTurnChange ()
		{
			StartNetwork.my_id = 0;
		}

		public static void sendBetCom ()
		{

			byte[] betc = new byte[4];
			betc [0] = (byte)6;

			PlayGamesPlatform.Instance.RealTime.SendMessageToAll (reliable, betc);


		}
		public static void ReceiveBetCom ()
		{
			sccall.betComp ();
		}


	
	}

}
