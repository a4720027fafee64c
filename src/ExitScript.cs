using UnityEngine;
using Scripts.Soloplay;

public class ExitScript : MonoBehaviour {

	public GameObject Exitpanel;//back button panel


// Use this for initialization
	void Start () {
		Exitpanel.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKey (KeyCode.Escape)) {

			Exitpanel.SetActive (true);

		}
	}

	public void ExitYes(){

		Application.Quit ();

	}

	public void ExitYesForGameplay(){

		UnityEngine.SceneManagement.SceneManager.LoadScene (MainMenu.mainmenu);
	}

	public void ExitNo(){
		
		Exitpanel.SetActive (false);

	}




}
