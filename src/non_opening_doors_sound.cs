/*
 * Plays this object's sound when the player presses E inside its trigger, with no other effect.
 */
using UnityEngine;

public class non_opening_doors_sound : MonoBehaviour 
{
    public void OnTriggerStay(Collider col)
    {
		if (col.gameObject.tag == "Player") 
		{
            if (Input.GetKeyDown(KeyCode.E))
            {
                audio.Play();
            }
		}
	}

}
