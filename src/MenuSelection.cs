using UnityEngine;

/// <summary>
/// The level menu's choice, read by the level scene.
/// </summary>
public class MenuSelection : MonoBehaviour {

    // The level picked, counted from 1; 0 also opens the first level.
    public static int gidecegilevel;
}
