using UnityEngine;

/// <summary>
/// A bar of segment objects. Value is the number shown, from the first; EmptyValue the number left.
/// </summary>
public class PointBar : MonoBehaviour {

    public GameObject[] Bars;
    [HideInInspector]
    public int Value;
    [HideInInspector]
    public int EmptyValue;

    public void setBarValue (int mValue)
    {
        // Held within 0 and the number of segments.
        Value = Mathf.Clamp(mValue, 0, Bars.Length);
        EmptyValue = Bars.Length - Value;
        for (int a = 0; a < Bars.Length; a++)
        {
            Bars[a].SetActive(a < Value);
        }
    }

    public void addBars (int mValue)
    {
        setBarValue(Value + mValue);
    }
}
