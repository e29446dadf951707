/*
 * Toggles a metal door open and closed with E, but only once MySingleton.Key4 is set; without it
 * audio3 plays instead.
 */
using UnityEngine;

public class door_metal_anim : MonoBehaviour 
{
    private bool isopen;
    public AudioSource audio1;
    public AudioSource audio2;
    public AudioSource audio3;

    public void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                if (MySingleton.Instance.Key4)
                {
                    // isPlaying is true right after Play, so the close branch below cannot fire on
                    // the same key press that opened the door.
                    if (!isopen && !animation.isPlaying)
                    {
                        animation["metal_door_open"].speed = 1;
                        animation.Play("metal_door_open");
                        isopen = true;
                        audio1.Play();
                    }

                    if (isopen && !animation.isPlaying)
                    {
                        // Closing plays the same clip backwards from its end at 1.5 times speed,
                        // so it takes two thirds of the opening time.
                        animation["metal_door_open"].speed = -1.5f;
                        animation["metal_door_open"].time = animation["metal_door_open"].length;
                        animation.Play("metal_door_open");
                        audio2.Play();
                        isopen = false;
                    }
                }
                else
                    audio3.Play();
            }
        }
    }
}
