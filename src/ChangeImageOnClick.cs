using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each call shows the next of Sprites on the Image beside it, back to the first after the last.
/// </summary>
public class ChangeImageOnClick : MonoBehaviour {

    public Sprite[] Sprites;
    int currentSprite;

    public void ChangeImage ()
    {
        currentSprite = (currentSprite + 1) % Sprites.Length;
        GetComponent<Image>().sprite = Sprites[currentSprite];
    }
}
