/*
 * Runs the multiplayer lobby. It activates Play Games with an invitation handler and signs in one
 * second after start, and its buttons start a quick game, send invitations or open the inbox
 * through NetController. When the static connectRoom becomes true, the next Update clears it and
 * reads the connected participants. From that list it gives this player my_id 0 or 1 and hides the
 * lobby panel.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.SceneManagement;
using Scripts.Soloplay;
using System.Collections.Generic;

namespace Scripts.Network
{
	public class StartNetwork : MonoBehaviour
	{

		public static bool connectRoom = false;
		public Text msg;
		public string id;
		public string mes;
		public byte[] message;
		private NetController listener;
		private Invitation mIncomingInvitation;
		public GameObject netpanel;
		public static int my_participantid;
		public static string[] names;
		public static int my_id;
		public bool quick;

		void Start ()
		{
			quick = false;
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().WithInvitationDelegate (OnInvitationReceived).Build ();
			PlayGamesPlatform.InitializeInstance (config);
			PlayGamesPlatform.DebugLogEnabled = true;
			PlayGamesPlatform.Activate ();
			netpanel.SetActive (true);
			connectRoom = false;
			Invoke ("Signin", 1f);
		}

		// Update is called once per frame
		void Update ()
		{
			
			// The flag is cleared before the lookup so the participants are read once for each
			// time it is set.
			if (connectRoom) {

				connectRoom = false;
				getAllParticpantsID ();

			}



		}

		public void Signin ()
		{
			Social.localUser.Authenticate ((bool success) => {

				if (success) {

				} else {

				}

			});


		}

		public void QuickplayCall ()
		{
			NetController.QuickGame ();
			quick = true;

		}

		public void CreateInvCall ()
		{

			NetController.CreateInvitationScreen ();

		}

		public void InboxCall ()
		{
			NetController.AcceptFromInbox ();


		}

		public void logOut ()
		{
			SceneManager.LoadScene (MainMenu.mainmenu);

		}
		//Network
		public void OnInvitationReceived (Invitation invitation, bool shouldAutoAccept)
		{
			// An auto-accepted invitation joins the room with a new NetController as its listener;
			// any other invitation is only stored in mIncomingInvitation.
			if (shouldAutoAccept) {

				listener = new NetController ();
				PlayGamesPlatform.Instance.RealTime.AcceptInvitation (invitation.InvitationId, listener);

			} else {

				mIncomingInvitation = invitation;

				if (mIncomingInvitation != null) {
					string invitationInfo = mIncomingInvitation.Inviter != null && mIncomingInvitation.Inviter.DisplayName != null
						? mIncomingInvitation.Inviter.DisplayName : "Someone";
				}

			}
		}

		public void getAllParticpantsID ()
		{
			int pId = 0;
			// Holds up to five names, filled in the order GetConnectedParticipants returns them.
			names = new string[5];
			Participant me = PlayGamesPlatform.Instance.RealTime.GetSelf ();
			string myname = me.DisplayName;

			List<Participant> participants = PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants ();

			foreach (Participant p in participants) {

				names [pId] = p.DisplayName;
				pId++;
				msg.text = "playername" + names [0] + "androidname" + names [1];
			}




			// Ids come from comparing display names: the player whose name is first in the
			// connected list gets 0, and every other player gets 1. For example, with the list A,
			// B, player A gets 0 and player B gets 1.
			if (myname == names [0]) {
				my_id = 0;
				msg.text = "myid" + my_id;
				netpanel.SetActive (false);
			} else {
				my_id = 1;
				netpanel.SetActive (false);
			}

		}





	}


}
