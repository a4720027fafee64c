/*
 * Plays the shuffle and throw animations on this object's Animator, then lets ShuffleCards
 * shuffle. animCard clears StoreandRetrieve.gamestartornot before it starts the sequence, so each
 * game start runs it once. Held keys A, D, T and F set the animator flags directly.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace Scripts.Soloplay
{



	public class CardAnimations : MonoBehaviour
	{

		public Animator shuf;
		public Animator card_throw;
		public Text cardselect;
		public GameObject setpan;

		// Use this for initialization
		void Start ()
		{
			shuf = GetComponent<Animator> ();
			shuf.SetBool ("roll", false);

			// Both fields end up holding the same Animator from this object, so "roll" and "throw"
			// are parameters of one controller.
			card_throw = GetComponent<Animator> ();
			card_throw.SetBool ("throw", false);
		}
		
		// Update is called once per frame
		void Update ()
		{
			if (Input.GetKey (KeyCode.A)) {
				shuf.SetBool ("roll", true);
				Debug.Log ("A");
			}
			if (Input.GetKey (KeyCode.D)) {
				shuf.SetBool ("roll", false);
				Debug.Log ("D");
			}
			if (Input.GetKey (KeyCode.T)) {
				card_throw.SetBool ("throw", true);
				Debug.Log ("T");
			}
			if (Input.GetKey (KeyCode.F)) {
				card_throw.SetBool ("throw", false);
				Debug.Log ("F");
			}
		}

		public void animCard ()
		{

			if (StoreandRetrieve.gamestartornot) {

				StoreandRetrieve.gamestartornot = false;
				StartCoroutine (FixedAnimation ());

			}

		}

		public IEnumerator FixedAnimation ()
		{
			shuf.SetBool ("roll", true);

			// It rolls for 2 seconds and then shows the prompt for 1 second, so shuffling is
			// enabled 3 seconds after animCard.
			yield return new WaitForSeconds (2f);

			shuf.SetBool ("roll", false);

			cardselect.GetComponent<Text> ().enabled = true;

			yield return new WaitForSeconds (1f);

			cardselect.GetComponent<Text> ().enabled = false;

			ShuffleCards.shuffle = true;
		}

		public IEnumerator throwAnimation ()
		{
			card_throw.SetBool ("throw", false);
			yield return new WaitForSeconds (1f);


		}



	}

}
