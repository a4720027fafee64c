/*
 * Runs the card side of an In/Out round. While shuffle is set, Update cycles random faces for 2 s
 * and then fixes a target card. The target is picked locally, or online by the host and received
 * through setvalue on the other device. Its name goes to SelectCards.moveCards, and the In/Out
 * panel opens. chooseIn and chooseOut record the side and open betting. When comp is raised,
 * Update starts SwitchSprite, which deals one random undealt card at a time, alternating piles,
 * and passes each to SelectCards.WinCheck until winset is set.
 */
using Scripts.Network;
using Scripts.ScoreScripts;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Soloplay
{
	public class ShuffleCards : MonoBehaviour
	{
		/// <summary>
		/// Target index received from the host online; on the other device, Update uses it instead
		/// of picking one.
		/// </summary>
		public static int revalue;
		/// <summary>
		/// Records dealt card indices so that cardRan never repeats one. Start fills it with -1,
		/// so that no index counts as dealt before the first deal.
		/// </summary>
		public int[] terms = new int[56];
		public Sprite[] randcard;
		public SpriteRenderer card_rend;
		public static bool shuffle;
		public GameObject card;
		public GameObject tocard;
		public float total;
		public float interval;
		/// <summary>
		/// Raised to start dealing; Update clears it after starting SwitchSprite once.
		/// </summary>
		public static bool comp;
		public Image selected;
		public SelectCards scall;
		public CardAnimations acall;
		/// <summary>
		/// Index into randcard of the card being dealt; cardRan replaces it with a new random index
		/// before each deal.
		/// </summary>
		public int counter;
		public Image current;
		public Image selcard;
		public static string thecard;
		public int check;
		public int car;
		public Text intext,outtext;
		public int in_value,out_value;
		public Rigidbody cd;
		public static bool sel;
		/// <summary>
		/// 0 until a side is chosen, then 1 for In and 2 for Out.
		/// </summary>
		public  static int c_play;
		public GameObject setpan;
		public Animator throcard;
		public Animator hand;
        public GameObject bet;
        public AudioManager AMcall;
		
		public static int value = 0;
		// Use this for initialization
		void Start()
		{
			check = 0;
			car =0;
			sel = false;
			thecard = null;
			shuffle = false;
			comp=false;
			total = 0f;
			interval = 0f;
			counter = 0;
			terms = Enumerable.Repeat(-1, terms.Length).ToArray();
			// Components are found by object name, so objects named Shuffling and Deck must exist
			// in the scene.
			scall = GameObject.Find("Shuffling").GetComponent<SelectCards>();
			acall = GameObject.Find("Deck").GetComponent<CardAnimations>();
			AMcall = GameObject.Find("Shuffling").GetComponent<AudioManager>();
			StoreandRetrieve.pos_set = true;
			StoreandRetrieve.winset = false;
			c_play = 0;
			throcard.SetBool("slide",false);
			throcard.SetBool("right",false);
			hand.SetBool("throw",false);
			hand.SetBool("throwright",false);
		}
		
		// Update is called once per frame
		void Update()
		{
			if (shuffle == true)
			{
		        interval += Time.deltaTime;
		        total +=Time.deltaTime;
				Debug.Log("hai");
				// Every 0.065 s a random face from 0 to 53 is shown; integer Random.Range excludes
				// its upper bound.
				if (interval >= 0.065f)
				{
					value = Random.Range(0, 54);
					card_rend.sprite = randcard[value];
					selected.sprite = card_rend.sprite;
					interval -= 0.065f;
					
				}
				// After 2 s the final target is drawn from 0 to 50, a narrower range than the
				// cycle above.
				if (total >=2f)
				{
					shuffle = false;
					if(MainMenu.scenenumber == 1)
					{
						if(StartNetwork.my_id == 0)
						{
							value = Random.Range(0,51);
							SendandRecive.sendtar(value);
						}
						else
						{
							value = revalue;
						}
					}
					else
					{
						value = Random.Range(0,51);
					}
					card_rend.sprite = randcard[value];
					Debug.Log("card:"+card_rend.sprite.name);
	           selected.sprite =card_rend.sprite;
	           Debug.Log("value:"+value);
					// thecard is the sprite name, which moveCards looks up in SelectCards' rank
					// table.
					thecard = card_rend.sprite.name;
					scall.moveCards();
					inorOut();
				}
	      }
	      if (comp == true)
			{
				// cardRan picks the first card before SwitchSprite deals it.
				cardRan();
				StartCoroutine("SwitchSprite");
				comp = false;
			}
			
		}
        /// <summary>
        /// Offline, or on the host, plays the deck animation; the host also sends its id first. The
        /// non-host device does nothing here.
        /// </summary>
        public void onShuffle()
        {
        	if(MainMenu.scenenumber == 1)
	        {
	          	if(StartNetwork.my_id == 0)
	          	{
	           		SendandRecive.SendId();
							acall.animCard();
	          	}
	          	else
	          	{
				}
	       	}
	       	else
	       	{
					acall.animCard();
	       	}
        }
        /// <summary>
        /// Plays the deck animation after a 1 s delay through plyfirst.
        /// </summary>
        public void OnMeSubbu()
        {
        	StartCoroutine(plyfirst());
        }
		/// <summary>
		/// Deals one card per run and then restarts itself until winset is set. pos_set is flipped
		/// first, so the piles alternate. Example: after chooseIn pos_set is true, the flip makes
		/// it false, and the first card goes IN; after chooseOut the first card goes OUT. Each deal
		/// takes about 0.3 + 0.75 + 0.25 s.
		/// </summary>
		public IEnumerator SwitchSprite()
		{
			if(StoreandRetrieve.winset == false)
			{
					StoreandRetrieve.pos_set = !StoreandRetrieve.pos_set;
					Debug.Log("counter:"+counter);
					if(counter < randcard.Length)
					{
						// pos_set true deals to the OUT pile shown in current; false deals to the
						// IN pile shown in selcard.
						if(StoreandRetrieve.pos_set == true)
						{
							intext.GetComponent<Text>().enabled = false;
							hand.SetBool("throw",true);
							yield return new WaitForSeconds(0.3f);
							throcard.SetTrigger("slide");
							// A card named exactly like the target is skipped. counter moves on,
							// and the next card is shown and checked instead.
							if (thecard != randcard[counter].name)
							{
							Debug.Log("target:"+SelectCards.targetcard+"and:"+randcard[value].name);
							outtext.GetComponent<Text>().enabled = true;
							outtext.text = "OUT";
							yield return new WaitForSeconds(0.75f);
							AMcall.outSound();
							current.sprite = randcard[counter];
							// WinCheck reads pos_set, so the flip above must happen before this
							// call.
							scall.WinCheck(randcard[counter].name);
							hand.Play("handidle",-1);
							hand.SetBool("throw",false);
							throcard.Play("throwidle",-1);
							throcard.SetBool("slide",false);
						}
						else if (thecard == randcard[counter].name)
						{
							counter++;
							outtext.GetComponent<Text>().enabled = true;
							outtext.text = "OUT";
							yield return new WaitForSeconds(0.75f);
							AMcall.outSound();
							current.sprite = randcard[counter];
							scall.WinCheck(randcard[counter].name);
							Debug.Log("counter++up");
							hand.Play("handidle",-1);
							hand.SetBool("throw",false);
							throcard.Play("throwidle",-1);
							throcard.SetBool("slide",false);
							
						}
					}
					else if (StoreandRetrieve.pos_set == false)
					{
						outtext.GetComponent<Text>().enabled = false;
						hand.SetBool("throwright",true);
						yield return new WaitForSeconds(0.3f);
						throcard.SetTrigger("right");
						if (thecard != randcard[counter].name)
						{
							Debug.Log("target:"+SelectCards.targetcard);
							intext.GetComponent<Text>().enabled = true;
							intext.text = "IN";
							yield return new WaitForSeconds(0.75f);
							AMcall.inSound();
							selcard.sprite = randcard[counter];
							scall.WinCheck(randcard[counter].name);
							hand.Play("handidle",-1);
							hand.SetBool("throwright",false);
							throcard.Play("throwidle",-1);
							throcard.SetBool("right",false);
							
						}
						else if (thecard == randcard[counter].name)
						{
							counter++;
							intext.GetComponent<Text>().enabled = true;
							intext.text = "IN";
							yield return new WaitForSeconds(0.75f);
							AMcall.inSound();
							selcard.sprite = randcard[counter];
							scall.WinCheck(randcard[counter].name);
							hand.Play("handidle",-1);
							hand.SetBool("throwright",false);
							throcard.Play("throwidle",-1);
							throcard.SetBool("right",false);
							Debug.Log("counter++down");
							

						}
					}
						if(counter < 54)
						counter++;
						
					}
					else
					{
						StopCoroutine("SwitchSprite");
						Debug.Log("Stop");
					}
					// After a 0.25 s pause, cardRan chooses the next card and a new run of this
					// coroutine deals it.
					yield return new WaitForSeconds(0.25f);
					cardRan();
					StartCoroutine("SwitchSprite");
			}
		}
		/// <summary>
		/// Draws 0 to 53, retrying by recursion until the index is not yet in terms. The new pick
		/// is written into terms at the slot of the previous counter and then becomes counter.
		/// Example: counter 7 and pick 12 give terms[7] = 12 and counter = 12.
		/// </summary>
		public void cardRan()
		{
			check = Random.Range(0, 54);
			Debug.Log("Countercard:"+terms[0]);
			if(terms == null)
			{
				counter = check;
				Debug.Log("Terms0");
				terms[counter] = check;
			}
			else if (terms.Contains(check) == true)
			{
				cardRan();
				Debug.Log("Terms0if");
			}
			else if (terms.Contains(check) == false)
			{
				terms[counter] = check;
				counter = check;
				Debug.Log("Terms2else");
			}	
		}
		/// <summary>
		/// Opens the In/Out choice panel offline or on the host; it does not open it on the
		/// non-host device.
		/// </summary>
		public void inorOut()
		{
			if(MainMenu.scenenumber == 1)
			{
				if(StartNetwork.my_id == 0)
				{

				setpan.SetActive(true);
				}
			}
			else
			{
				setpan.SetActive(true);
			}
		}
		/// <summary>
		/// The player takes In. pos_set is set to true so that, after SwitchSprite's flip, the
		/// first card goes IN. Online, the host sends 3 here and chooseOut sends 2; only the host
		/// and offline play open the bet panel.
		/// </summary>
		public void chooseIn()
		{
			StoreandRetrieve.playerINorOUT = true;
			c_play = 1;
			StoreandRetrieve.pos_set = true;
			setpan.SetActive(false);
			scall.playerSelection();
            Debug.Log("comp:"+comp);
			if(MainMenu.scenenumber == 1)
			{

				if(StartNetwork.my_id == 0)
				{
					SendandRecive.sendInorOut(3);
                    bet.SetActive(true);
				}
			}
			else
			{
				bet.SetActive(true);
			}
		}
		/// <summary>
		/// The player takes Out. pos_set false makes the first dealt card go OUT after the flip.
		/// </summary>
		public void chooseOut()
		{
			StoreandRetrieve.playerINorOUT = false;
			c_play = 2;
			StoreandRetrieve.pos_set = false;
			scall.playerSelection();
			setpan.SetActive(false);
			if(MainMenu.scenenumber == 1)
			{
				if(StartNetwork.my_id == 0)
				{
					SendandRecive.sendInorOut(2);
					bet.SetActive(true);
				}
			}
			else
			{
				bet.SetActive(true);
			}	
		}
		IEnumerator plyfirst()
		{
			yield return new WaitForSeconds(1f);
			acall.animCard();
		}
		/// <summary>
		/// Stores the host's target index for the non-host branch of Update.
		/// </summary>
		public void setvalue(int va)
        {
            revalue = va;
        }
	}
}
