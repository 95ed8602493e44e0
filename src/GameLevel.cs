using UnityEngine;

/// <summary>
/// Holds the per-level settings and StartPoint; it has no behaviour of its own.
/// </summary>
public class GameLevel : MonoBehaviour {

    public GameObject StartPoint;

    public float levelTotalTime;
    public float levelClearEarning;
    public float levelClearPassenger;
    

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
