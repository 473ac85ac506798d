/*
 * Spins about Z at speed degrees per second, so a speed of 90 gives a quarter turn per second.
 */
using UnityEngine;

public class RotateSelf : MonoBehaviour
{
    public int speed;
    void Update()
    {
        transform.Rotate(0, 0, speed * Time.deltaTime);
    }

  
}
