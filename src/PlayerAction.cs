/*
 * Each frame casts a 10-unit ray from the camera; when it hits a Pickup the prompt appears and
 * pressing E calls Take, otherwise the prompt is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAction : MonoBehaviour
{
    public Camera fpsCam;
    public Text pickupText;
    private float range = 10f;

    private void Update()
    {
        RaycastHit hit;
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit, range))
        {
            Pickup pickup = hit.transform.GetComponent<Pickup>();

            if (pickup != null)
            {
                pickupText.text = "Press <E> to eat cookie";
                // GetKeyDown is true only on the frame the key goes down, so holding E takes only
                // once.
                if (Input.GetKeyDown(KeyCode.E))
                {
                    pickup.Take();
                }
            }
            else
            {
                pickupText.text = string.Empty;
            }
        }
        else
        {
            pickupText.text = string.Empty;
        }
    }
}
