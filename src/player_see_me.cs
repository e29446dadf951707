/*
 * Casts a ray each frame from the main camera through the mouse position. When it hits an object
 * tagged Spirits, it plays the scream and destroys the spirit object.
 */
using UnityEngine;

public class player_see_me : MonoBehaviour 
{
    public GameObject spirit;
    public AudioSource audio_scream;

	public void Update () 
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.tag == "Spirits")
            {
                Debug.Log("see spirit");
                audio_scream.Play();
                Destroy(spirit);
            }
        }
	}
}
