/*
 * Stores the coin total in PlayerPrefs; while unset, it reads as 0.
 */
using UnityEngine;

namespace Scripts.ScoreScripts
{
	public class MaintainScore:MonoBehaviour
	{

		public static int total_Score {

			set{ PlayerPrefs.SetInt ("totalCoin", value); }

			get{ return PlayerPrefs.GetInt ("totalCoin"); }
		}
	
	}

}
