/*
 * Toggles a door open and closed each time the player presses E inside the trigger. It plays one
 * clip forwards to open and backwards to close, with a separate sound for each.
 */
using UnityEngine;

public class door_open_anim : MonoBehaviour 
{
    private bool isopen;
    public AudioSource audio1;
    public AudioSource audio2;

    public void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                if (!isopen && !animation.isPlaying)
                {
                    animation["door_anim"].speed = 1;
                    animation.Play("door_anim");
                    isopen = true;
                    audio1.Play();
                }

                if (isopen && !animation.isPlaying)
                {
                    // A negative speed with time set to the clip's length plays it from its last
                    // frame back to its first.
                    animation["door_anim"].speed = -1;
                    animation["door_anim"].time = animation["door_anim"].length;
                    animation.Play("door_anim");
                    audio2.Play();
                    isopen = false;                    
                }
            }
        }
    }
}
