using UnityEngine;

/// <summary>
/// A level button on the level selection screen; LevelNo is the level it starts.
/// </summary>
public class Level : MonoBehaviour {

    public int LevelNo;
}
