/*
 * Keeps running totals of plays, score, wins and losses in PlayerPrefs and shows each on a Text on
 * one of this object's first four children. Each setter adds its value to the stored total rather
 * than replacing it, saves, then rewrites its label. Plays are coloured by their own count, while
 * score and wins are coloured by how wins compare with losses, so losses must be set first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    /// <summary>
    /// These cached totals are read by the colour checks in TotalScore and TotalSuccesGames.
    /// </summary>
    short totalPlaying;
    int totalScore;
    short totalSuccessGames;
    short totalFailedGames;

    // Use this for initialization
    void Start()
    {
        // Adding 0 only loads the saved totals into the fields and labels; losses go before wins
        // and TotalScore last, so each colour sees the game counts it compares.
        TotalPlaying = 0;
        TotalFailedGames = 0;
        TotalSuccesGames = 0;
        TotalScore = 0;

    }

    public short TotalPlaying
    {
        set
        {
            Debug.Log("watch :" + PlayerPrefs.GetInt("totalPlayingData"));
            // The value is an increment: with 40 stored, setting 1 stores and shows 41.
            totalPlaying = (short)(value + PlayerPrefs.GetInt("totalPlayingData"));
            PlayerPrefs.SetInt("totalPlayingData", totalPlaying);
            PlayerPrefs.Save();
            transform.GetChild(0).GetComponent<Text>().text = "TOTAL PLAY\n" + totalPlaying;
            // Later checks overwrite earlier ones, so the highest threshold met sets the colour:
            // 600 plays gives the second colour. Below 100 the colour is left unchanged.
            if (totalPlaying >= 100)
            {
                transform.GetChild(0).GetComponent<Text>().color = new Color32(0, 0, 100, 255);
            }

            if (totalPlaying >= 500)
            {
                transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 150, 000, 255);
            }
            if (totalPlaying >= 1000)
            {
                transform.GetChild(0).GetComponent<Text>().color = new Color32(0, 150, 0, 255);
            }

        }
    }
    public int TotalScore
    {
        set
        {
            totalScore = value + PlayerPrefs.GetInt("totalScoreData");
            PlayerPrefs.SetInt("totalScoreData", totalScore);
            PlayerPrefs.Save();
            transform.GetChild(1).GetComponent<Text>().text = "SCORE\n" + totalScore;
            // With 4 losses, 9 wins passes only the first check (9 > 8) and 21 wins passes the
            // second (21 > 20). With 0 losses, any win passes all three.
            if (totalSuccessGames > totalFailedGames * 2)
            {
                transform.GetChild(1).GetComponent<Text>().color = new Color32(0, 0, 100, 255);
            }

            if (totalSuccessGames > totalFailedGames * 5)
            {
                transform.GetChild(1).GetComponent<Text>().color = new Color32(255, 150, 000, 255);
            }
            if (totalSuccessGames > totalFailedGames * 10)
            {
                transform.GetChild(1).GetComponent<Text>().color = new Color32(0, 150, 0, 255);
            }

        }
    }
    public short TotalSuccesGames
    {
        set
        {
            totalSuccessGames = (short)(value + PlayerPrefs.GetInt("totalSuccessGamesData"));
            PlayerPrefs.SetInt("totalSuccessGamesData", totalSuccessGames);
            PlayerPrefs.Save();
            transform.GetChild(2).GetComponent<Text>().text = "TOTAL SUCCES\n" + totalSuccessGames;
            // With 20 losses, 71 wins passes only the first check, and 171 wins passes all three.
            if (totalSuccessGames > totalFailedGames + 50)
            {
                transform.GetChild(2).GetComponent<Text>().color = new Color32(0, 0, 100, 255);
            }

            if (totalSuccessGames > totalFailedGames + 100)
            {
                transform.GetChild(2).GetComponent<Text>().color = new Color32(255, 150, 000, 255);
            }
            if (totalSuccessGames > totalFailedGames + 150)
            {
                transform.GetChild(2).GetComponent<Text>().color = new Color32(0, 150, 0, 255);
            }
        }
    }
    public short TotalFailedGames
    {
        set
        {
            totalFailedGames = (short)(value + PlayerPrefs.GetInt("totalFailedGamesData"));
            PlayerPrefs.SetInt("totalFailedGamesData", totalFailedGames);
            PlayerPrefs.Save();
            // Losses get no colour; the other labels read this field when next set.
            transform.GetChild(3).GetComponent<Text>().text = "TOTAL FAILED\n" + totalFailedGames;

        }
    }
}
