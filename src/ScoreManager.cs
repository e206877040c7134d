using UnityEngine;

/// <summary>
/// Kill score of the level being played, read by the level goals and the level end.
/// </summary>
public class ScoreManager : MonoBehaviour {

    // Five points a kill.
    public static int score;
}
