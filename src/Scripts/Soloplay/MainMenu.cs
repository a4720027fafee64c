/*
 * Loads the solo or multiplayer scene by name and stores the chosen mode in PlayerPrefs: 0 for
 * solo, 1 for multiplayer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Scripts.Soloplay
{
	public class MainMenu : MonoBehaviour
	{

		public static int scenenumber{ 
			set{ PlayerPrefs.SetInt ("scensenumber", value); }

			get{ return PlayerPrefs.GetInt ("scensenumber"); }
		}

		public const string playsolo = "Playground";

		public const string playmulti = "Multiground";

		public const string mainmenu = "Mainmenu";


		void Start ()
		{


		}

		// Update is called once per frame
		void Update ()
		{

		}

		public void loadSolo ()
		{

			SceneManager.LoadScene (playsolo);
			// LoadScene completes on the next frame, so these values are set before the new
			// scene's Start runs.
			StoreandRetrieve.nextplay = 1;
			scenenumber = 0;
		}

		public void loadMulti ()
		{

			scenenumber = 1;
			SceneManager.LoadScene (playmulti);

		}



	}

}
