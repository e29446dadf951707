/*
 * Plays the door's fall animation and sound when the player presses E nearby. It records this in
 * MySingleton, so Start replays the fall whenever the scene loads again.
 */
using UnityEngine;

public class door_fall_anim : MonoBehaviour 
{
    void Start()
    {
        if (MySingleton.Instance.Door_already_fall)
            animation.Play();
    }
	public void OnTriggerStay (Collider col) 
    {
		if (col.gameObject.tag == "Player") 
		{
            if (Input.GetKeyDown(KeyCode.E))
            {
                MySingleton.Instance.Door_already_fall = true;
                animation.Play();
                audio.Play();
            }
		}
	}
}
