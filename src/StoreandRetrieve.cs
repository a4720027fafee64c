/*
 * Shared game state: static flags for the round, plus integer values kept in PlayerPrefs under
 * string keys, so coins, target rank and counters survive scene loads and restarts. A missing key
 * reads as 0. Start clears the pot and, through updateScoreCurrent, refills both sides to 50 when
 * the player has no coins.
 */
using UnityEngine;
using Scripts.ScoreScripts;

public class StoreandRetrieve : MonoBehaviour
{
    public static bool gamestartornot = true;

    public static bool pos_set = true;
    public static bool playerINorOUT;
    public static bool winset;
    public static bool again;

    void Start()
    {
        gamestartornot = true;
        totalbet_amount = 0;
        Invoke("updateScoreCurrent", 0f);
    }
    
    public static int idset
    {
        get
        {
            return PlayerPrefs.GetInt("define");
        }
        set
        {
            PlayerPrefs.SetInt("define", value);
        }
    }
    public static int targetvalue
    {
        get
        {
            return PlayerPrefs.GetInt("tar");
        }
        set
        {
            PlayerPrefs.SetInt("tar", value);
        }
    }

    public static int score
    {
        get
        {
            return PlayerPrefs.GetInt("coin");
        }
        set
        {
            PlayerPrefs.SetInt("coin", value);
        }
    }

    public static int nextplay
    {
        get
        {
            return PlayerPrefs.GetInt("play");
        }
        set
        {
            PlayerPrefs.SetInt("play",value);
        }
    }
    public static int Player_Score
    {
        get
        {
            return PlayerPrefs.GetInt("playerCoin");
        }
        set
        {
            PlayerPrefs.SetInt("playerCoin",value);
        }
    }

    public static int Android_Score
    {
        get
        {
            return PlayerPrefs.GetInt("androidCoin");
        }
        set
        {
            PlayerPrefs.SetInt("androidCoin",value);
        }
    }
   
    /// <summary>
    /// Reseeds both sides after a round. A total of 0 or less gives 50 each. Otherwise the player
    /// keeps the total and the Android side gets a random int from half the total up to one below
    /// it; for example, 100 gives the player 100 and Android 50 to 99.
    /// </summary>
    public static void UpdateScoreLast()
    {
        if (MaintainScore.total_Score <= 0)
        {
            Player_Score = 50;
            Android_Score = 50;
        }
        else
        {
            Player_Score = MaintainScore.total_Score;
            Android_Score = Random.Range(MaintainScore.total_Score / 2, MaintainScore.total_Score);

        }
    }
    public void updateScoreCurrent()
    {
        if (StoreandRetrieve.Player_Score <= 0)
        {
            Player_Score = 50;
            Android_Score = 50;
        }
    }
    /// <summary>
    /// One side's stake in the current round; both sides pay it, so the pot is twice this value.
    /// </summary>
    public static int totalbet_amount
    {
        get
        {
            return PlayerPrefs.GetInt("pet_amount");
        }
        set
        {
            PlayerPrefs.SetInt("pet_amount",value);
        }
    }
    
}
