/*
 * After one second of game time, reports a won level to the score manager, advances and saves the
 * level counter and prefab index, then builds the next level.
 */
using System.Collections;
using UnityEngine;

// On each level prefab's root.
public class Controllers : MonoBehaviour
{
    // Set when the level is won.
    public bool nextLevelPermission;

    public IEnumerator WaitedForScoreRank()
    {
        yield return new WaitForSeconds(1f);
        GameManager gameManager = transform.parent.GetComponent<GameManager>();
        gameManager.scoreManager.TotalSuccesGames = 1;
        gameManager.scoreManager.TotalScore = gameManager.lwl;
        gameManager.lwl++;
        // Wraps round: with two prefabs, index 1 gives (1 + 1) % 2 = 0.
        gameManager.prefabCount = (byte)((gameManager.prefabCount + 1) % gameManager.prefabs.Length);
        PlayerPrefs.SetInt("lwlData", gameManager.lwl);
        PlayerPrefs.SetInt("prefabCountData", gameManager.prefabCount);
        PlayerPrefs.Save();
        gameManager.RemoveOldLevel();
        gameManager.PlayThisLevel();
    }
}
