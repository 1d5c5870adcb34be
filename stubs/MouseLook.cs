// Stand-in for the Standard Assets' first-person MouseLook, without smoothing or cursor lock.
using System;
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson;

public class MouseLook
{
    public void Init(Transform character, Transform camera) { }

    public void LookRotation(Transform character, Transform camera)
    {
        character.localEulerAngles += new Vector3(0, Input.GetAxis("Mouse X"), 0);
        Vector3 look = camera.localEulerAngles;
        camera.localEulerAngles = new Vector3(Math.Clamp(look.x - Input.GetAxis("Mouse Y"), -90f, 90f), look.y, look.z);
    }
}
