/*
 * At scene start, if the attic door flag is set, plays the door animation and its sound and
 * removes the col object.
 */
using UnityEngine;

public class door_attic_open : MonoBehaviour
{
    public GameObject col;

    void Start()
    {
        if (MySingleton.Instance.Door_attic_open)
        {
            animation.Play();
            Destroy(col);
            audio.Play();
        }
    }
}
