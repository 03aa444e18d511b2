using UnityEngine;

// Marks a level's root piece.
public class Root : MonoBehaviour
{
    public static float globalSpeed;
}
