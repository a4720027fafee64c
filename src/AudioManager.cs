using UnityEngine;

public class AudioManager : MonoBehaviour {
	public AudioSource  ins;
	public AudioSource outs;

	// Use this for initialization
	void Start () {

		ins = ins.GetComponent<AudioSource> ();
		outs = outs.GetComponent<AudioSource> ();
		ins.Stop ();
		outs.Stop();

	}

	// Update is called once per frame
	void Update () {
		
	}

	public void inSound(){

		ins.Play ();

	}
	public void outSound(){

		outs.Play ();

	}

}
