/*
 * Chooses the player's animation each frame from input and MySingleton flags, checking in this
 * order: run when Panic is set and Run is held, then stairs, walk forwards or sideways, walk
 * backwards, and finally idle. Running also plays the lantern's running pose and widens the field
 * of view. was_running makes the lantern and camera restore happen once when running stops.
 */
using UnityEngine;

public class player_anim : MonoBehaviour {

	public GameObject flashlight;
	public Camera cam;
    private bool was_running;

	void Update () 
	{
        if (MySingleton.Instance.Panic && Input.GetButton("Run") && (Input.GetAxis("Vertical") > 0 || Input.GetAxis("Horizontal") > 0 || Input.GetAxis("Horizontal") < 0))
        {
            animation["run"].speed = 1.5F;
            animation.CrossFade("run");
            flashlight.animation["running_lantern"].speed = -1;
            flashlight.animation["running_lantern"].time = flashlight.animation["running_lantern"].length;
            flashlight.animation.CrossFade("running_lantern");
            was_running = true;
            // Lerp with a fixed t of 0.2 always gives 84, so the field of view is set to 84 rather
            // than easing toward 100.
            cam.fieldOfView = Mathf.Lerp (80.0f, 100.0f, 0.2f );
            MySingleton.Instance.Is_running = true;
        }
		else if (MySingleton.Instance.Onstairs && (Input.GetAxis("Vertical") > 0 || Input.GetAxis("Horizontal") > 0 || Input.GetAxis("Horizontal") < 0))
        {
            animation["stairs_up"].speed = 1.5F;
            animation.CrossFade("stairs_up");
        }
		else if (Input.GetAxis("Vertical") > 0 || Input.GetAxis("Horizontal") > 0 || Input.GetAxis("Horizontal") < 0) 
		{
			if(was_running == true)
			{
                MySingleton.Instance.Is_running = false;
                if (MySingleton.Instance.Lantern_on)
                {
                    flashlight.animation["toggle_flashlight"].speed = 1.5F;
                    flashlight.animation.CrossFade("toggle_flashlight");
                }
                else
                {
                    flashlight.animation["toggle_flashlight"].speed = -1;
                    flashlight.animation["toggle_flashlight"].time = flashlight.animation["toggle_flashlight"].length;
                    flashlight.animation.CrossFade("toggle_flashlight");
                }
				// t grows with time since the game started and Lerp clamps it at 1, so at
				// Time.time 3 this gives 94, and from 10 seconds on it gives 80.
				cam.fieldOfView = Mathf.Lerp (100.0f, 80.0f, 0.1f * Time.time );
				was_running = false;
			}
			animation["walk"].speed = 1.3F;
			animation.CrossFade("walk");
		}
		else if (Input.GetAxis("Vertical") < 0) 
		{
			// Reached only when moving back with no sideways input; backward plus sideways input
			// falls into the branch above and plays walk forwards.
			animation["walk"].speed = -1.3F;
			animation.CrossFade("walk");
		}
		else 
		{
			animation["idle"].speed = 0.8F;
			animation.CrossFade("idle");
			if(was_running == true)
			{
                MySingleton.Instance.Is_running = false;
                if (MySingleton.Instance.Lantern_on)
                {
                    flashlight.animation["toggle_flashlight"].speed = 1.5F;
                    flashlight.animation.CrossFade("toggle_flashlight");
                }
                else
                {
                    flashlight.animation["toggle_flashlight"].speed = -1;
                    flashlight.animation["toggle_flashlight"].time = flashlight.animation["toggle_flashlight"].length;
                    flashlight.animation.CrossFade("toggle_flashlight");
                }
				cam.fieldOfView = Mathf.Lerp (100.0f, 80.0f, 0.1f * Time.time );
				was_running = false;
			}
		}
	}
}
