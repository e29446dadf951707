/*
 * Lets the player collect one of four keys, chosen by the object's name key1 to key4. Pressing E
 * sets the matching MySingleton key flag, hides the key and plays its sound. The object is
 * destroyed once the player leaves the trigger, and Start removes a key whose flag is already set.
 */
using UnityEngine;

public class pickup_key : MonoBehaviour 
{
	public GUIText guitext;
    private bool picked_up;

	public void Start()
	{
        // A key collected earlier is removed when the scene starts, so it is neither shown nor
        // taken again.
        if (gameObject.name == "key1" && MySingleton.Instance.Key1)
        {
            Destroy(gameObject);
        }
        if (gameObject.name == "key2" && MySingleton.Instance.Key2)
        {
            Destroy(gameObject);
        }
        if (gameObject.name == "key3" && MySingleton.Instance.Key3)
        {
            Destroy(gameObject);
        }
        if (gameObject.name == "key4" && MySingleton.Instance.Key4)
        {
            Destroy(gameObject);
        }
	}

	public void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
            // picked_up stops the prompt from returning while the player is still in the trigger
            // after the pickup.
            if (!picked_up)
            {
                guitext.enabled = true;
                guitext.pixelOffset = new Vector2(0, -Screen.height / 2.5f);
                guitext.text = "I found a key. Press 'E' to pickup.";
                if (gameObject.name == "key1" && Input.GetKeyDown(KeyCode.E))
                {
                    guitext.enabled = false;
                    // The renderer is hidden instead of destroying the object, so the sound on its
                    // AudioSource can finish playing.
                    renderer.enabled = false;
                    audio.Play();
                    picked_up = true;
                    MySingleton.Instance.Key1 = true;
                    Debug.Log("Picked up key1");
                }
                if (gameObject.name == "key2" && Input.GetKeyDown(KeyCode.E))
                {
                    guitext.enabled = false;
                    renderer.enabled = false;
                    audio.Play();
                    picked_up = true;
                    MySingleton.Instance.Key2 = true;
                    Debug.Log("Picked up key2");
                }
                if (gameObject.name == "key3" && Input.GetKeyDown(KeyCode.E))
                {
                    guitext.enabled = false;
                    renderer.enabled = false;
                    audio.Play();
                    picked_up = true;
                    MySingleton.Instance.Key3 = true;
                    Debug.Log("Picked up key3");
                }
                if (gameObject.name == "key4" && Input.GetKeyDown(KeyCode.E))
                {
                    guitext.enabled = false;
                    renderer.enabled = false;
                    audio.Play();
                    picked_up = true;
                    MySingleton.Instance.Key4 = true;
                    Debug.Log("Picked up key4");
                }
            }
		}
	}

	public void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			guitext.enabled = false;
            // The object is destroyed only after a pickup; leaving without pressing E keeps the
            // key in place.
            if (picked_up)
                Destroy(gameObject);
		}
	}
}
