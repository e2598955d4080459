/*
 * Shows a step count as a row of images, the first n green and the rest gray.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarFeatureStep : MonoBehaviour {

    [SerializeField]
    public Sprite green;
    [SerializeField]
    public Sprite gray;
    public Image[] _images;

	//Set Step
    public void Set(int n)
    {
        // Graying everything first clears greens left by an earlier, larger n.
        foreach(Image im in _images)
        {
            im.sprite = gray;
        }

        for (int i = 0; i < n; i++)
        {
            // n must not exceed _images.Length; n = 2 greens images 0 and 1.
            _images[i].sprite = green;
        }
    }
}
