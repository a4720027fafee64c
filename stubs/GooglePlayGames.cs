// Stand-in for the Google Play Games plugin and the two Play services types that src/ names: sign-in,
// leaderboard, achievements and real-time rooms, with only the members that src/ calls. Rooms join games
// on this machine over loopback: the first game that signs in listens on 127.0.0.1 at the port from
// PLAYGAMES_PORT (7790 when unset) and relays for the others. Callbacks run on the game's main thread
// between frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration
	{
	}
}

namespace GooglePlayGames.BasicApi
{
	public delegate void InvitationReceivedDelegate (Invitation invitation, bool shouldAutoAccept);

	public class PlayGamesClientConfiguration
	{
		internal InvitationReceivedDelegate invitationDelegate;

		public class Builder
		{
			readonly PlayGamesClientConfiguration configuration = new PlayGamesClientConfiguration ();

			public Builder WithInvitationDelegate (InvitationReceivedDelegate invitationDelegate)
			{
				configuration.invitationDelegate = invitationDelegate;
				return this;
			}

			public PlayGamesClientConfiguration Build ()
			{
				return configuration;
			}
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Participant
	{
		public string DisplayName { get; internal set; }
	}

	public class Invitation
	{
		public string InvitationId { get; internal set; }

		public Participant Inviter { get; internal set; }
	}

	public interface RealTimeMultiplayerListener
	{
		void OnRoomConnected (bool success);

		void OnRealTimeMessageReceived (bool isReliable, string senderId, byte[] data);
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>> ();
		static readonly HashSet<string> achievements = new HashSet<string> ();
		internal PlayGamesClientConfiguration configuration;
		bool signedIn;

		public static PlayGamesPlatform Instance { get; private set; }

		public RealTimeClient RealTime { get; } = new RealTimeClient ();

		public ILocalUser localUser => this;

		public static void InitializeInstance (PlayGamesClientConfiguration configuration)
		{
			Instance = new PlayGamesPlatform { configuration = configuration };
		}

		public static PlayGamesPlatform Activate ()
		{
			Social.Active = Instance;
			return Instance;
		}

		/// <summary>
		/// Success here means the loopback relay could be reached, not that an account signed in as
		/// with the plugin; the callback runs on the main thread before a later frame.
		/// </summary>
		public void Authenticate (Action<bool> callback)
		{
			bool success = signedIn = RealTimeClient.Connect ();
			Engine.Post (() => callback (success));
			if (success)
				RealTimeClient.Offer (true);
		}

		/// <summary>
		/// Scores are kept only in this process's memory, whereas the plugin submits them to the
		/// Play Games leaderboard.
		/// </summary>
		public void ReportScore (long score, string board, Action<bool> callback)
		{
			bool success = signedIn;
			if (success) {
				if (!scores.ContainsKey (board))
					scores [board] = new List<long> ();
				scores [board].Add (score);
			}
			Engine.Post (() => callback (success));
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			bool success = signedIn;
			if (success && progress >= 100.0)
				achievements.Add (achievementID);
			Engine.Post (() => callback (success));
		}

		/// <summary>
		/// Prints the kept scores on the console instead of opening the plugin's leaderboard
		/// screen.
		/// </summary>
		public void ShowLeaderboardUI ()
		{
			foreach (KeyValuePair<string, List<long>> board in scores)
				Console.WriteLine ("leaderboard " + board.Key + ": " + string.Join (", ", board.Value));
		}

		public void ShowAchievementsUI ()
		{
			Console.WriteLine ("achievements: " + string.Join (", ", achievements));
		}
	}

	// The room client of this game: one connection to the relay, kept while the program runs.
	public class RealTimeClient
	{
		static StreamWriter writer;
		static string me;
		static RealTimeMultiplayerListener listener;
		static List<Participant> room = new List<Participant> ();
		static Invitation waiting;

		internal static bool Connect ()
		{
			if (writer != null)
				return true;
			int port = int.TryParse (Environment.GetEnvironmentVariable ("PLAYGAMES_PORT"), out int p) ? p : 7790;
			try {
				TcpListener server = new TcpListener (IPAddress.Loopback, port);
				server.Start ();
				new Relay (server);
			} catch (SocketException) {
				// Another game on this machine relays already.
			}
			try {
				TcpClient client = new TcpClient ();
				client.Connect (IPAddress.Loopback, port);
				StreamReader reader = new StreamReader (client.GetStream ());
				writer = new StreamWriter (client.GetStream ()) { AutoFlush = true };
				me = Environment.GetEnvironmentVariable ("PLAYGAMES_PLAYER") ?? "Player" + Environment.ProcessId;
				writer.WriteLine ("HELLO\t" + me);
				// Invitations that were waiting come before the relay's OK.
				for (string line; (line = reader.ReadLine () ?? "OK") != "OK";)
					Receive (line.Split ('\t'), true);
				new Thread (() => {
					for (string line; (line = reader.ReadLine ()) != null;) {
						string[] m = line.Split ('\t');
						Engine.Post (() => Receive (m, false));
					}
				}) { IsBackground = true }.Start ();
				return true;
			} catch (Exception e) when (e is IOException || e is SocketException) {
				writer = null;
				return false;
			}
		}

		static void Receive (string[] m, bool signingIn)
		{
			switch (m [0]) {
			case "INV":
				waiting = new Invitation { InvitationId = m [1], Inviter = new Participant { DisplayName = m [1] } };
				if (!signingIn)
					Offer (false);
				break;
			case "ROOM":
				room = m.Skip (1).Select (n => new Participant { DisplayName = n }).ToList ();
				listener.OnRoomConnected (true);
				break;
			case "MSG":
				listener.OnRealTimeMessageReceived (true, m [1], Convert.FromBase64String (m [2]));
				break;
			}
		}

		// Hands the waiting invitation to the game's invitation delegate, once the game has one.
		internal static void Offer (bool shouldAutoAccept)
		{
			Invitation invitation = waiting;
			InvitationReceivedDelegate invitationDelegate = PlayGamesPlatform.Instance.configuration.invitationDelegate;
			if (invitation != null && invitationDelegate != null) {
				waiting = null;
				Engine.Post (() => invitationDelegate (invitation, shouldAutoAccept));
			}
		}

		static void Send (string line, RealTimeMultiplayerListener roomListener)
		{
			listener = roomListener;
			writer?.WriteLine (line);
		}

		/// <summary>
		/// The opponent counts and the variant are ignored, and the relay pairs exactly two games,
		/// whereas the plugin uses them for matching.
		/// </summary>
		public void CreateQuickGame (uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			Send ("QUICK", listener);
		}

		public void CreateWithInvitationScreen (uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			Send ("INVITE", listener);
		}

		public void AcceptFromInbox (RealTimeMultiplayerListener listener)
		{
			Send ("INBOX", listener);
		}

		public void AcceptInvitation (string invitationId, RealTimeMultiplayerListener listener)
		{
			Send ("ACCEPT\t" + invitationId, listener);
		}

		/// <summary>
		/// The reliable flag is ignored: every message goes over the one TCP connection, and
		/// receivers are always told isReliable is true.
		/// </summary>
		public void SendMessageToAll (bool reliable, byte[] data)
		{
			Send ("MSG\t" + Convert.ToBase64String (data), listener);
		}

		public Participant GetSelf ()
		{
			return new Participant { DisplayName = me };
		}

		public List<Participant> GetConnectedParticipants ()
		{
			return room;
		}
	}

	// The relay that the first game to sign in runs for the games on this machine. An invitation's id is
	// its inviter's name.
	class Relay
	{
		class Player
		{
			public string name;
			public StreamWriter writer;
			public Player partner, invitedBy;
			public bool inbox;
		}

		readonly List<Player> players = new List<Player> ();
		Player quick, openInvite;

		internal Relay (TcpListener server)
		{
			new Thread (() => {
				while (true) {
					TcpClient client = server.AcceptTcpClient ();
					new Thread (() => Serve (client)) { IsBackground = true }.Start ();
				}
			}) { IsBackground = true }.Start ();
		}

		void Serve (TcpClient client)
		{
			StreamReader reader = new StreamReader (client.GetStream ());
			Player player = new Player { writer = new StreamWriter (client.GetStream ()) { AutoFlush = true } };
			try {
				for (string line; (line = reader.ReadLine ()) != null;) {
					lock (players)
						Handle (player, line.Split ('\t'));
				}
			} catch (IOException) {
			}
			lock (players) {
				players.Remove (player);
				if (quick == player)
					quick = null;
				if (openInvite == player)
					openInvite = null;
			}
		}

		void Handle (Player player, string[] m)
		{
			switch (m [0]) {
			case "HELLO":
				player.name = m [1];
				players.Add (player);
				if (openInvite != null && openInvite != player)
					Invite (openInvite, player);
				Tell (player, "OK");
				break;
			case "QUICK":
				if (quick != null && quick != player)
					Room (quick, player);
				else
					quick = player;
				break;
			case "INVITE":
				Player other = players.FirstOrDefault (p => p != player);
				if (other == null)
					openInvite = player;
				else
					Invite (player, other);
				break;
			case "INBOX":
			case "ACCEPT":
				if (player.invitedBy != null)
					Room (player.invitedBy, player);
				else
					player.inbox = true;
				break;
			case "MSG":
				if (player.partner != null)
					Tell (player.partner, "MSG\t" + player.name + "\t" + m [1]);
				break;
			}
		}

		void Invite (Player from, Player to)
		{
			openInvite = null;
			to.invitedBy = from;
			if (to.inbox)
				Room (from, to);
			else
				Tell (to, "INV\t" + from.name);
		}

		void Room (Player first, Player second)
		{
			first.partner = second;
			second.partner = first;
			first.inbox = second.inbox = false;
			second.invitedBy = null;
			if (quick == first || quick == second)
				quick = null;
			Tell (first, "ROOM\t" + first.name + "\t" + second.name);
			Tell (second, "ROOM\t" + first.name + "\t" + second.name);
		}

		static void Tell (Player player, string line)
		{
			try {
				player.writer.WriteLine (line);
			} catch (IOException) {
			}
		}
	}
}
