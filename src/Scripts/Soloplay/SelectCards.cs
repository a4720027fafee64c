/*
 * Handles the betting and result side of an In/Out card round. Card names map to ranks. Both sides
 * stake matching coins, taken from the scores in StoreandRetrieve, and each coin is animated into
 * or out of its slot. The round is won when a dealt card's rank equals the target rank.
 * ShuffleCards drives it through shared statics: its thecard feeds moveCards, betComp raises
 * ShuffleCards.comp to start dealing, and each dealt card is passed to WinCheck, with
 * StoreandRetrieve.pos_set telling which pile it went to. The expected order is target chosen,
 * side chosen through playerSelection, coins placed or undone, betComp, then WinCheck once per
 * card.
 */
using Scripts.Network;
using Scripts.ScoreScripts;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Scripts.Soloplay
{
	public class SelectCards : MonoBehaviour
	{

		public Text win;
		public Transform inpos;
		public Transform outpos;
		public Text last;
		public GameObject panel;
		public Text player;
		public Text android;
		public int loadlevel;
		/// <summary>
		/// infrom and outfrom hold one coin object per button index; into and outto hold one slot
		/// per coin order, 0 to 2.
		/// </summary>
		public Transform[] into;
		public Transform[] outto;
		public Transform[] outfrom;
		public Transform[] infrom;
		public GameObject bet;
		public Text inscore;
		public Text outscore;
		public bool scroll;
		/// <summary>
		/// Button index of the latest coin pressed; Update's scroll animation moves the coin at
		/// this index.
		/// </summary>
		public static int c_pos;
		public bool sc_com;
		public float start_t;
		public float stop_t;
		public GameObject result;
		/// <summary>
		/// Order index of the last placed coin, -1 when none is placed; movecasionovinoth accepts a
		/// coin only while it is below 2, so at most three coins are bet.
		/// </summary>
		public static int coincount;
		public GameObject[] scrollbtn;
		/// <summary>
		/// Button index of each placed coin, in placement order, so Undo can refund and animate
		/// back the latest one.
		/// </summary>
		public int[] undostore;
		public bool undo;
		/// <summary>
		/// Positions that Undo returns a coin to, indexed by coin order.
		/// </summary>
		public GameObject[] indo;
		public GameObject[] outdo;
		public string plyname;
		public string andname;
		/// <summary>
		/// Maps card sprite names to rank: suits C, D, H and S with suffix 0 to 12 score 1 to 13,
		/// and J0, J1 and E score 0. WinCheck compares only these ranks, so suit does not matter.
		/// </summary>
		public Dictionary<string,int> cards_shuf = new Dictionary<string,int>();
		public bool playin = true;
		public static string targetcard=null;
		/// <summary>
		/// Start fills the rank table with Dictionary.Add, which throws on a duplicate key, so it
		/// must run once per instance.
		/// </summary>
		private void Start()
		{
			targetcard = null;
			panel.SetActive(false);
			cards_shuf.Add("C0",1);
			cards_shuf.Add("C1",2);
			cards_shuf.Add("C2",3);
			cards_shuf.Add("C3",4);
			cards_shuf.Add("C4",5);
			cards_shuf.Add("C5",6);
			cards_shuf.Add("C6",7);
			cards_shuf.Add("C7",8);
			cards_shuf.Add("C8",9);
			cards_shuf.Add("C9",10);
			cards_shuf.Add("C10",11);
			cards_shuf.Add("C11",12);
			cards_shuf.Add("C12",13);

			cards_shuf.Add("D0",1);
			cards_shuf.Add("D1",2);
			cards_shuf.Add("D2",3);
			cards_shuf.Add("D3",4);
			cards_shuf.Add("D4",5);
			cards_shuf.Add("D5",6);
			cards_shuf.Add("D6",7);
			cards_shuf.Add("D7",8);
			cards_shuf.Add("D8",9);
			cards_shuf.Add("D9",10);
			cards_shuf.Add("D10",11);
			cards_shuf.Add("D11",12);
			cards_shuf.Add("D12",13);

			cards_shuf.Add("H0",1);
			cards_shuf.Add("H1",2);
			cards_shuf.Add("H2",3);
			cards_shuf.Add("H3",4);
			cards_shuf.Add("H4",5);
			cards_shuf.Add("H5",6);
			cards_shuf.Add("H6",7);
			cards_shuf.Add("H7",8);
			cards_shuf.Add("H8",9);
			cards_shuf.Add("H9",10);
			cards_shuf.Add("H10",11);
			cards_shuf.Add("H11",12);
			cards_shuf.Add("H12",13);

			cards_shuf.Add("S0",1);
			cards_shuf.Add("S1",2);
			cards_shuf.Add("S2",3);
			cards_shuf.Add("S3",4);
			cards_shuf.Add("S4",5);
			cards_shuf.Add("S5",6);
			cards_shuf.Add("S6",7);
			cards_shuf.Add("S7",8);
			cards_shuf.Add("S8",9);
			cards_shuf.Add("S9",10);
			cards_shuf.Add("S10",11);
			cards_shuf.Add("S11",12);
			cards_shuf.Add("S12",13);

			cards_shuf.Add("J0",0);
			cards_shuf.Add("J1",0);
			cards_shuf.Add("E",0);
			
			// Resets round state for a fresh scene; coincount -1 means no coin is placed yet.
			playin = true;
			scroll = false;
			c_pos = 0;
			sc_com = false;
			start_t = 0f;
			stop_t = 0f;
			coincount = -1;
			undo = false;
			Invoke("ScoreupdateHere",0f);
		}
		/// <summary>
		/// Drives two coin animations lasting one second each: undo moves the removed coin back,
		/// and scroll moves the just placed coin to its slot. Positions are lerped in steps every
		/// 0.061 s rather than every frame.
		/// </summary>
		private void Update()
		{
			if(undo==true)
			{
				start_t += Time.deltaTime;
				stop_t+=Time.deltaTime;
				if(start_t >= 0.061f)
				{
					// Undo has already decremented coincount, so coincount+1 is the order slot of
					// the coin just removed.
					infrom[undostore[coincount+1]].transform.position = Vector2.Lerp(infrom[undostore[coincount+1]].transform.position,indo[coincount+1].transform.position,Time.deltaTime*8f);
					outfrom[undostore[coincount+1]].transform.position = Vector2.Lerp(outfrom[undostore[coincount+1]].transform.position,outdo[coincount+1].transform.position,Time.deltaTime*8f);
					start_t -= 0.061f;
				}
				if(stop_t >=1f)
				{
					start_t = 0f;
					stop_t = 0f;
					undo = false;
				}
			}
			if(scroll == true)
			{
				start_t += Time.deltaTime;
				stop_t+=Time.deltaTime;
				if(start_t >= 0.061f)
				{
					// movecasionovinoth has already incremented coincount, so into[coincount] is
					// this coin's slot; for example, the second coin goes to into[1].
					infrom[c_pos].transform.position = Vector2.Lerp(infrom[c_pos].transform.position,into[coincount].transform.position,Time.deltaTime*6f);
					outfrom[c_pos].transform.position = Vector2.Lerp(outfrom[c_pos].transform.position,outto[coincount].transform.position,Time.deltaTime*6f);
					start_t -= 0.061f;
				}
				if(stop_t >=1f)
				{
					start_t = 0f;
					stop_t = 0f;
					scroll = false;
				}
				// If betting was completed while the coin was moving, the deal flag is raised
				// again here.
				if(sc_com == true)
				{
					sc_com = false;
					ShuffleCards.comp = true;
				}
			}
		}
		/// <summary>
		/// Finds the rank of ShuffleCards.thecard and stores it as targetvalue, which WinCheck
		/// compares against. An unknown name leaves targetcard and targetvalue unchanged.
		/// </summary>
		public void moveCards()
		{
			Debug.Log("movecards");
			foreach (KeyValuePair<string,int> card in cards_shuf)
			{        
				if(card.Key ==  ShuffleCards.thecard)
				{
					targetcard = ShuffleCards.thecard;
					StoreandRetrieve.targetvalue = card.Value;
				}
			}
		}
		/// <summary>
		/// Called for each dealt card. A card wins when its rank equals targetvalue; for example,
		/// target H6 (rank 7) is matched by C6 or S6. pos_set false means the card went IN and true
		/// means it went OUT, as ShuffleCards sets it before the deal.
		/// </summary>
		public void WinCheck(string cardname)
		{
			foreach (KeyValuePair<string, int> card in cards_shuf)
			{
				if (cardname == card.Key)
				{
					if (StoreandRetrieve.targetvalue == card.Value)
					{
						Debug.Log("int"+card.Value);
						// Card went IN, so the In side wins; that is the player when playin is
						// true.
						if(StoreandRetrieve.pos_set == false)
						{ 
							outpos.transform.position = inpos.transform.position;
							Debug.Log("In");
							if(playin == true)
							{
								win.text = plyname;
								// totalbet_amount holds one side's stake, so doubling it returns
								// both stakes. Example: coins of 10 and 20 cost each side 30, and
								// the winner gains 60.
								if(StoreandRetrieve.Android_Score > 0)
								{
									// The panel shown depends on Android_Score being positive, not
									// on who won. If it is positive, the beat panel opens after 2
									// s and the winner collects the pot. Otherwise the result
									// panel opens and UpdateScoreLast reseeds both scores from the
									// player's coins.
									StartCoroutine(beatlevelload());
									StoreandRetrieve.Player_Score += (StoreandRetrieve.totalbet_amount + StoreandRetrieve.totalbet_amount);
								}
								else
								{
									StartCoroutine(nextlevelload());
									MaintainScore.total_Score = StoreandRetrieve.Player_Score;
									StoreandRetrieve.UpdateScoreLast();
								}
								last.text = plyname +" with "+StoreandRetrieve.totalbet_amount+" coins";
							
								Debug.Log("1st time");
							}
							else
							{
								win.text = andname;
								if(StoreandRetrieve.Android_Score > 0)
								{
									StartCoroutine(beatlevelload());
									StoreandRetrieve.Android_Score += (StoreandRetrieve.totalbet_amount + StoreandRetrieve.totalbet_amount);
								}
								else
								{
									StartCoroutine(nextlevelload());
									MaintainScore.total_Score = StoreandRetrieve.Player_Score;
									StoreandRetrieve.UpdateScoreLast();
								}
								last.text = andname+" with "+StoreandRetrieve.totalbet_amount+"coins";
							
								Debug.Log("1st time");
							}
							// Setting winset makes ShuffleCards.SwitchSprite stop dealing.
							StoreandRetrieve.winset = true;
						}
						else if(StoreandRetrieve.pos_set == true)
						{
							// Card went OUT, so the Out side wins; that is the player when playin
							// is false.
							if(playin == false)
							{
								win.text = plyname;
								if(StoreandRetrieve.Android_Score > 0)
								{
									StartCoroutine(beatlevelload());
									Debug.Log("Next:"+StoreandRetrieve.nextplay);
									StoreandRetrieve.Player_Score += (StoreandRetrieve.totalbet_amount + StoreandRetrieve.totalbet_amount);
								}
								else
								{
									StartCoroutine(nextlevelload());
									MaintainScore.total_Score = StoreandRetrieve.Player_Score;
									StoreandRetrieve.UpdateScoreLast();
								}
								// Doubles the stored score value; for example, 5 becomes 10.
								StoreandRetrieve.score += StoreandRetrieve.score;
								last.text = plyname+" with "+StoreandRetrieve.totalbet_amount+"coins";
							}
							else
							{
								win.text = andname;
								if(StoreandRetrieve.Android_Score > 0)
								{
									StartCoroutine(beatlevelload());
									StoreandRetrieve.Android_Score += (StoreandRetrieve.totalbet_amount + StoreandRetrieve.totalbet_amount);
								}
								else
								{
									StartCoroutine(nextlevelload());
									MaintainScore.total_Score = StoreandRetrieve.Player_Score;
									StoreandRetrieve.UpdateScoreLast();
								}
								StoreandRetrieve.score += StoreandRetrieve.score;
								last.text = andname+" with "+StoreandRetrieve.totalbet_amount+"coins";
							}
							Debug.Log("Out");
							StoreandRetrieve.winset = true;
						}
					}
				}
			}
		}
		/// <summary>
		/// Starts another solo round. pos_set goes back to true, and nextplay, kept in PlayerPrefs,
		/// counts the rounds played.
		/// </summary>
		public void nextLevel()
		{
			StoreandRetrieve.again = true;
			StoreandRetrieve.pos_set = true;
			// The new scene loads after this method returns, so the lines below still run.
			SceneManager.LoadScene(MainMenu.playsolo);
			StoreandRetrieve.nextplay += 1;
			Debug.Log("Next:"+StoreandRetrieve.nextplay);
			
		}
		public void Exit()
		{
			Application.Quit();
		}
		/// <summary>
		/// Online (scenenumber 1), names[0] takes In when c_play is 1, and names[1] takes In when it
		/// is 2. With c_play 0 the side labels stay unchanged.
		/// </summary>
		public void playerSelection()
		{
			if(MainMenu.scenenumber == 1)
			{
				plyname = StartNetwork.names[0]+" win";
				andname = StartNetwork.names[1]+" Win";
			}
			else{
				plyname = "Player Win";
				andname = "Android Win";
			}
			// c_play 1 means the player chose In and 2 means Out; playin records this for
			// WinCheck.
			if(ShuffleCards.c_play == 1)
			{
				playin = true;
				if(MainMenu.scenenumber == 1)
				{
					player.text = StartNetwork.names[0]+" In";
					android.text = StartNetwork.names[1]+" Out";
				}
				else{
					player.text = "Player In";
					android.text = "Android Out";
				}
			}
			else if(ShuffleCards.c_play == 2)
			{
				playin = false;
				if(MainMenu.scenenumber == 1)
				{
					player.text = StartNetwork.names[1]+" In";
					android.text = StartNetwork.names[0]+" Out";
				}
				else{
					player.text = "Android In";
					android.text = "Player Out";
				}
			}
			ScoreupdateHere();
		}
		/// <summary>
		/// Places one coin bet that both sides match. It works only while fewer than three coins
		/// are placed and the player has coins left. Example: button 4 is 20 coins, so with 50 each
		/// both sides drop to 30 and totalbet_amount grows by 20.
		/// </summary>
		public void movecasionovinoth(int pos)
		{
			Debug.Log(coincount);
			Debug.Log(scroll);
			if(coincount < 2 && StoreandRetrieve.Player_Score>0)
			{
				int coinValue = 0;
				// c_pos is set before the affordability check, so it changes even when the bet is
				// refused.
				c_pos = pos;
				// Maps the button index to a coin value; any index outside 0 to 12 gives 0.
				switch (pos)
				{
				case 0:
					coinValue = 1;
					break;
				case 1:
					coinValue = 2;
					break;
				case 2:
					coinValue = 5;
					break;
				case 3:
					coinValue = 10;
					break;
				case 4:
					coinValue = 20;
					break;
				case 5:
					coinValue = 25;
					break;
				case 6:
					coinValue = 50;
					break;
				case 7:
					coinValue = 100;
					break;
				case 8:
					coinValue = 250;
					break;
				case 9:
					coinValue = 500;
					break;
				case 10:
					coinValue = 1000;
					break;
				case 11:
					coinValue = 2000;
					break;
				case 12:
					coinValue = 5000;
					break;
				}
				// Both sides pay the same amount, so both must be able to afford the coin.
				if(StoreandRetrieve.Player_Score >= coinValue && StoreandRetrieve.Android_Score >= coinValue)
				{
					// Online, only the device with my_id 0 sends the pick to the other side.
					if(MainMenu.scenenumber==1 && StartNetwork.my_id == 0)
					{
						SendandRecive.sendCoinSelect(pos);
					}
					scroll = true;
					coincount +=1;
					StoreandRetrieve.Player_Score -= coinValue;
					StoreandRetrieve.Android_Score -= coinValue;
					StoreandRetrieve.totalbet_amount += coinValue;
					ScoreupdateHere();
					// This is written after coincount is incremented, so the first coin is
					// recorded in undostore[0].
					undostore[coincount]=pos;
					// Hiding the button stops the same coin being bet twice until Undo shows it
					// again.
					scrollbtn[pos].SetActive(false);
				}
			}
		}
		public void playagain()
		{
			SceneManager.LoadScene(MainMenu.playsolo);
			StoreandRetrieve.score = 50;
		}
		public void home()
		{
			SceneManager.LoadScene(MainMenu.mainmenu);
		}
        public void home1()
        {
            SceneManager.LoadScene(MainMenu.playmulti);
        }
		/// <summary>
		/// Ends betting and starts dealing by raising ShuffleCards.comp, but only when no undo
		/// animation is running and at least one coin is placed.
		/// </summary>
		public void betComp()
		{
			if(MainMenu.scenenumber == 1 && StartNetwork.my_id == 0)
			{
				SendandRecive.sendBetCom();
			}
			if(undo == false && coincount >= 0)
			{
				start_t = 0f;
				stop_t = 0f;
				bet.SetActive(false);
				sc_com = true;
				ShuffleCards.comp = true;
			}
			// This runs even when the deal was not started.
			StoreandRetrieve.score = c_pos;
		}
		/// <summary>
		/// Removes the last placed coin: refunds its value to both sides, takes it off
		/// totalbet_amount, shows its button again and animates it back. Example: coins at buttons
		/// 4 then 2 give undostore [4,2] and coincount 1; Undo drops coincount to 0 and refunds 5
		/// for button 2.
		/// </summary>
		public void Undo()
		{
			// Refused while a placed coin is still scrolling, or when no coin is placed.
			if(scroll == false && coincount >= 0)
			{
				coincount -=1;
				Debug.Log("coi"+coincount);
				scrollbtn[undostore[coincount+1]].SetActive(true);
				int coinValue = 0;
				switch (undostore[coincount+1])
				{
				case 0:
					coinValue = 1;
					break;
				case 1:
					coinValue = 2;
					break;
				case 2:
					coinValue = 5;
					break;
				case 3:
					coinValue = 10;
					break;
				case 4:
					coinValue = 20;
					break;
				case 5:
					coinValue = 25;
					break;
				case 6:
					coinValue = 50;
					break;
				case 7:
					coinValue = 100;
					break;
				case 8:
					coinValue = 250;
					break;
				case 9:
					coinValue = 500;
					break;
				case 10:
					coinValue = 1000;
					break;
				case 11:
					coinValue = 2000;
					break;
				case 12:
					coinValue = 5000;
					break;
				}
				StoreandRetrieve.Player_Score+=coinValue;
				StoreandRetrieve.Android_Score+=coinValue;
				StoreandRetrieve.totalbet_amount-=coinValue;
				if(MainMenu.scenenumber == 1 && StartNetwork.my_id == 0)
				{
					SendandRecive.sendCoinUndo();
				}
				ScoreupdateHere();
				undo = true;
			}
		}
		/// <summary>
		/// inscore shows the In side: the player's coins when playerINorOUT is true, otherwise the
		/// Android side's.
		/// </summary>
		public void ScoreupdateHere()
		{
			if(StoreandRetrieve.playerINorOUT)
			{
				inscore.text = StoreandRetrieve.Player_Score.ToString();
				outscore.text = StoreandRetrieve.Android_Score.ToString();
			}
			else
			{
				inscore.text = StoreandRetrieve.Android_Score.ToString();
				outscore.text = StoreandRetrieve.Player_Score.ToString();
			}
		}
		/// <summary>
		/// Waits 2 s after the win, then opens the beat panel; nextlevelload does the same for the
		/// result panel.
		/// </summary>
		public IEnumerator beatlevelload()
		{
			yield return new WaitForSeconds(2f);
			panel.SetActive(true);
		}
		public IEnumerator nextlevelload()
		{
			yield return new WaitForSeconds(2f);
			result.SetActive(true);
		}
	}
}
