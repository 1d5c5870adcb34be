/*
 * Fires a hitscan gun from the camera while Fire1 is held, limited to a fixed rate, tilting the
 * gun up on each shot and easing it back each frame; Shoot casts the ray, damages any Target it
 * hits and spawns a short-lived impact effect.
 */
using UnityEngine;

public class GunScript : MonoBehaviour
{
    public Camera fpsCam;
    public ParticleSystem muzzleFlash;

    public GameObject impactEffect;

    private int damage = 10;
    private float range = 100f;
    private float nextTimeToFire = 0f;
    private float fireRate = 9f;

    private int muzzleRise = 10;    
    private Vector3 originEuler;

    private void Start()
    {
        originEuler = transform.localEulerAngles;
    }

    void Update()
    {
        // Recoil recovery lowers z by 0.2 per frame and snaps to the start angle once within 0.2,
        // so recovery speed follows the frame rate.
        if (transform.localEulerAngles.z > originEuler.z)
        {
            if (transform.localEulerAngles.z - 0.2f < originEuler.z)
            {
                transform.localEulerAngles = originEuler;
            }
            else
            {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z - 0.2f);
            }
            
        }
        if (Input.GetButton("Fire1") && Time.time > nextTimeToFire)
        {
            GetComponent<AudioSource>().Play();
            // At 9 shots per second this leaves about 0.111 s between shots.
            nextTimeToFire = Time.time + 1f / fireRate;

            float newZ = transform.localEulerAngles.z + 2f;
            // Each shot adds 2 degrees, capped at 10 above the start angle, so five shots with no
            // recovery reach the cap.
            if (newZ > originEuler.z + muzzleRise)
            {
                newZ = originEuler.z + muzzleRise;
            }

            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, newZ);
            Shoot();
        }
    }

    void Shoot()
    {

        muzzleFlash.Play();

        RaycastHit hit;
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit, range))
        {
            Target target = hit.transform.GetComponent<Target>();

            if (target != null)
            {
                target.TakeDamage(damage);
            }

            GameObject impact = Instantiate(impactEffect, hit.point, Quaternion.LookRotation(hit.normal));

            impact.GetComponent<ParticleSystem>().Play();
            Destroy(impact, 1f);
        }

    }
}
