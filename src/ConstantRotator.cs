/*
 * Rotates the object each frame by the Euler-angle step in mySpeed.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ConstantRotator : MonoBehaviour
{
    public Vector3 mySpeed;

    public ConstantRotator()
    {
        mySpeed = new Vector3(0, 0, 0);
    }

    public virtual void Update()
    {
        // Not scaled by Time.deltaTime, so the turn rate follows the frame rate.
        transform.Rotate(mySpeed);
    }
}
