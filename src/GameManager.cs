using UnityEngine;

// Its child 0, when it has one, is the level being played.
public class GameManager : MonoBehaviour
{
    public short lwl;
    public byte prefabCount;
    public sbyte lwlCount;
    public GameObject[] prefabs;
    public ScoreManager scoreManager;

    void Start()
    {
        lwl = (short)PlayerPrefs.GetInt("lwlData", 1);
        prefabCount = (byte)PlayerPrefs.GetInt("prefabCountData", 0);
        lwlCount = (sbyte)PlayerPrefs.GetInt("lwlCountData", 1);
        Root.globalSpeed = PlayerPrefs.GetFloat("globalSpeedData", 50);
        PlayThisLevel();
    }

    public void RemoveOldLevel()
    {
        Destroy(transform.GetChild(0).gameObject);
    }

    public void PlayThisLevel()
    {
        PlayThisLevelForReset();
        scoreManager.TotalPlaying = 1;
    }

    // Counts no play: Reset writes the saved totals back itself.
    public void PlayThisLevelForReset()
    {
        Instantiate(prefabs[prefabCount], transform);
    }
}
