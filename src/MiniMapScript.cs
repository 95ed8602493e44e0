/*
 * At start, points the minimap at the GameManager's vehicle.
 */
using UnityEngine;

public class MiniMapScript : MonoBehaviour {

    public GameManager gameManager;
    public bl_MiniMap miniMap;

    // Use this for initialization
    void Start () {
        miniMap.m_Target = gameManager.vehicle;
    }
}
