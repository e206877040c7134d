using UnityEngine;

/// <summary>
/// Zombie. Counts the zombies that got through; five of them lose a protect level.
/// </summary>
public class EnemyScript : MonoBehaviour {

    public static int girdi;
}
