/*
 * Cycles an Image's sprite forward and then backward through images forever, one frame every delay
 * seconds, starting from Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BeggarAnimation : MonoBehaviour 
{
    public Sprite[] images;

    Image image;

    public float delay = 1;

    // Use this for initialization
    void Start () 
    {
        image = GetComponent<Image>();
        StartCoroutine(Animation());	
	}

    IEnumerator Animation()
    {
        while (true)
        {
            for (int i = 0; i < images.Length; i++)
            {
                image.sprite = images[i];
                yield return new WaitForSeconds(delay);
            }
            // Skips both end frames so they are not shown twice: with four sprites the order is
            // 0,1,2,3,2,1 and then 0 again.
            for (int i = images.Length - 2; i > 0; i--)
            {
                image.sprite = images[i];
                yield return new WaitForSeconds(delay);
            }
        }
    }
}
