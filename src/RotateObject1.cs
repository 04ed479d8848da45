/*
 * Turns the object about its local up axis at rotateSpeed degrees per second.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RotateObject1 : MonoBehaviour
{
    public float rotateSpeed;

    public RotateObject1()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // For example, a speed of 90 with 0.02-second frames turns 1.8 degrees per frame.
        transform.Rotate(Vector3.up * (Time.deltaTime * rotateSpeed));
    }
}
