/*
 * Registers one builder per scene name in Engine.scenes, and Engine.Load runs a builder after
 * clearing the previous scene, so every load builds fresh objects. The menu builder adds its own
 * object and then Common. The solo scene is Playground, and the multiplayer scene runs Playground
 * and then adds the network objects. Make creates an object with the given components under an
 * optional parent, Panel makes an inactive Image object, Row makes numbered siblings and Sprites
 * makes sprites that carry only a name. The builders wire the scripts' fields to these objects and
 * to each other.
 */
using System;
using System.Linq;
using Scripts;
using Scripts.Network;
using Scripts.Soloplay;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three scenes, built as their scene files would: objects named as the scripts look them up, and
/// every public field set as the inspector would. Sprites are blank placeholders named as the art.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Engine.scenes [MainMenu.mainmenu] = () => {
			Make ("Menu", null, typeof(MainMenu), typeof(share));
			Common ();
		};
		Engine.scenes [MainMenu.playsolo] = Playground;
		Engine.scenes [MainMenu.playmulti] = () => {
			Playground ();
			// Engine.Frame starts scripts in the order their objects were created, so on the first
			// frame the playground's scripts start before StartNetwork and SendandRecive.
			StartNetwork network = Make ("Network", null, typeof(StartNetwork), typeof(SendandRecive)).GetComponent<StartNetwork> ();
			network.netpanel = Make ("NetPanel", null, typeof(Image));
			network.msg = Label ("NetMsg", network.netpanel);
		};
	}

	static GameObject Make (string name, GameObject parent, params Type[] components)
	{
		GameObject o = new GameObject (name, components);
		// A null parent leaves the object at the root, where activeInHierarchy depends on its own
		// flag alone.
		o.transform.parent = parent?.transform;
		return o;
	}

	static T Make<T> (string name, GameObject parent = null)
	{
		return Make (name, parent, typeof(T)).GetComponent<T> ();
	}

	static Text Label (string name, GameObject parent = null, bool enabled = true)
	{
		Text text = Make<Text> (name, parent);
		text.enabled = enabled;
		return text;
	}

	static GameObject Panel (string name)
	{
		GameObject panel = Make (name, null, typeof(Image));
		// The panel is inactive from the start, so GameObject.Find and the show listing skip it
		// and any child, such as the coins under BetPanel, until it is activated.
		panel.SetActive (false);
		return panel;
	}

	static Sprite[] Sprites (params string[] names)
	{
		return names.Select (n => new Sprite { name = n }).ToArray ();
	}

	static GameObject[] Row (string name, int count, GameObject parent, params Type[] components)
	{
		// Each name gets its index appended, so Row ("Coin", 13, ...) gives Coin0 to Coin12.
		return Enumerable.Range (0, count).Select (i => Make (name + i, parent, components)).ToArray ();
	}

	static void Common ()
	{
		Make ("GooglePlay", null, typeof(LeadAndAchive));
		Make<ExitScript> ("Exit").Exitpanel = Panel ("ExitPanel");
		BGChangeHere background = Make ("Background", null, typeof(BGChangeHere), typeof(Image)).GetComponent<BGChangeHere> ();
		background.bgimage = Sprites ("BG0", "BG1", "BG2", "BG3");
		background.bgchange = background.GetComponent<Image> ();
	}

	static void Playground ()
	{
		Make ("Store", null, typeof(StoreandRetrieve));
		GameObject shuffling = Make ("Shuffling", null, typeof(ShuffleCards), typeof(SelectCards), typeof(AudioManager));
		GameObject deck = Make ("Deck", null, typeof(CardAnimations), typeof(Animator));
		GameObject inOut = Panel ("InOutPanel");
		GameObject bet = Panel ("BetPanel");

		ShuffleCards shuffle = shuffling.GetComponent<ShuffleCards> ();
		// Four suits of 13 give C0 to C12, D0 to D12, H0 to H12 and S0 to S12, then J0 and J1, 54
		// sprites in all; D3 sits at index 1*13+3 = 16.
		shuffle.randcard = Sprites ("CDHS".SelectMany (suit => Enumerable.Range (0, 13).Select (i => suit.ToString () + i)).Concat (new[] { "J0", "J1" }).ToArray ());
		shuffle.card_rend = Make<SpriteRenderer> ("TopCard", deck);
		shuffle.card = shuffle.card_rend.gameObject;
		shuffle.selected = Make<Image> ("Target");
		shuffle.tocard = shuffle.selected.gameObject;
		shuffle.current = Make<Image> ("OutCard");
		shuffle.selcard = Make<Image> ("InCard");
		shuffle.outtext = Label ("OutText", null, false);
		shuffle.intext = Label ("InText", null, false);
		shuffle.cd = Make<Rigidbody> ("Card");
		shuffle.setpan = inOut;
		shuffle.throcard = Make<Animator> ("ThrowCard");
		shuffle.hand = Make<Animator> ("Hand");
		shuffle.bet = bet;

		SelectCards select = shuffling.GetComponent<SelectCards> ();
		select.win = Label ("WinText");
		select.last = Label ("LastText");
		// Make<Transform> returns the new object's own transform, because every GameObject gets a
		// Transform before its other components.
		select.inpos = Make<Transform> ("InPos");
		select.outpos = Make<Transform> ("OutPos");
		select.panel = Panel ("WinPanel");
		select.result = Panel ("ResultPanel");
		select.player = Label ("PlayerSide");
		select.android = Label ("AndroidSide");
		select.inscore = Label ("InScore");
		select.outscore = Label ("OutScore");
		select.bet = bet;
		select.scrollbtn = Row ("Coin", 13, bet, typeof(Image));
		// infrom holds the transforms of the same Coin objects as scrollbtn, while outfrom gets a
		// separate OutCoin row; both rows hang under the bet panel.
		select.infrom = select.scrollbtn.Select (b => b.transform).ToArray ();
		select.outfrom = Row ("OutCoin", 13, bet, typeof(Image)).Select (b => b.transform).ToArray ();
		select.into = Row ("InPot", 3, null).Select (c => c.transform).ToArray ();
		select.outto = Row ("OutPot", 3, null).Select (c => c.transform).ToArray ();
		select.indo = Row ("InStack", 3, null);
		select.outdo = Row ("OutStack", 3, null);
		select.undostore = new int[3];

		AudioManager audio = shuffling.GetComponent<AudioManager> ();
		audio.ins = Make<AudioSource> ("InSound");
		audio.outs = Make<AudioSource> ("OutSound");

		CardAnimations animations = deck.GetComponent<CardAnimations> ();
		animations.cardselect = Label ("SelectText", deck, false);
		animations.cardselect.text = "Selecting the card";
		animations.setpan = inOut;

		MenuPauseScript pause = Make ("Pause", null, typeof(MenuPauseScript), typeof(Image)).GetComponent<MenuPauseScript> ();
		pause.pausedImg = pause.GetComponent<Image> ();
		pause.paseme = Sprites ("pause", "play");
		pause.pausedImg.sprite = pause.paseme [0];
		Common ();
	}
}
