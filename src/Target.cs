/*
 * Plays a sound on every hit; the active flag makes the first fall below 1 health count one
 * present before removal.
 */
using UnityEngine;

public class Target : MonoBehaviour
{
    public GameController controller;

    public int health = 50;
    private bool active = true;

    public void TakeDamage (int amount)
    {
        GetComponent<AudioSource>().Play();
        health -= amount;

        if(health < 1 && active)
        {
            active = false;
            controller.SetObjective(0);
            Destroy(gameObject, GetComponent<AudioSource>().clip.length);            
        }
    }
}
