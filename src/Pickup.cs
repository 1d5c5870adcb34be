/*
 * Lets a cookie be eaten once: the first Take reports objective 1, plays its sound and removes the
 * object when the clip ends.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
    public GameController controller;
    private bool taken = false;

    public void Take()
    {
        if (taken)
        {
            return;
        }
        taken = true;

        GetComponent<AudioSource>().Play();
        controller.SetObjective(1);
        Destroy(gameObject, GetComponent<AudioSource>().clip.length);
    }
}
