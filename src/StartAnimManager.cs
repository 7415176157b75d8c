/*
 * Plays a one-shot intro a second after Start. The car is tweened one way while roll_0 turns -90
 * degrees. It then runs the reverse path lower down while roll_1 turns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartAnimManager : MonoBehaviour
{
    public GameObject car;
    public GameObject roll_0;
    public GameObject roll_1;

    void Start ()
    {
        StartCoroutine (Manager ());
    }

    IEnumerator Manager ()
    {
        yield return new WaitForSeconds (1f);

        car.transform.position = new Vector3 (2f, 5.6f, -1.15f);
        LeanTween.moveLocal (car, new Vector3 (-5.5f, 5.6f, 6.5f), 2.5f);

        yield return new WaitForSeconds (0.5f);
        LeanTween.rotateLocal (roll_0, new Vector3 (0, -90f, 0), 0.25f);

        yield return new WaitForSeconds (3f);

        // The second leg starts 3.5 s after the first, so the 2.5 s first tween has already
        // finished before the car is repositioned.
        car.transform.position = new Vector3 (-5.5f, 2.8f, 6.5f);
        LeanTween.moveLocal (car, new Vector3 (2f, 2.8f, -1.15f), 2.5f);

        yield return new WaitForSeconds (0.5f);
        LeanTween.rotateLocal (roll_1, new Vector3 (0, -90f, 0), 0.25f);

        yield return new WaitForSeconds (3f);
    }
}
