/*
 * Shows a random one of the first four bgimage sprites on bgchange at start.
 */
using UnityEngine;
using UnityEngine.UI;
public class BGChangeHere : MonoBehaviour {
	public Sprite[] bgimage;
	public Image bgchange;
	public int RR;
	// Use this for initialization
	void Start () {
		RR = Random.Range (0,4);
		Debug.Log("start"+RR);
		bgchange.sprite = bgimage [RR];
	}

}
