/*
 * Handles several entry doors from one script, branching on the object's name. A locked door only
 * plays door_sound on E. An unlocked one plays door_open, writes the destination into
 * MySingleton.Name_scene, clears running, turns the lantern off and fades to the loading scene.
 */
using UnityEngine;

public class door_collider : MonoBehaviour 
{
	public GUITexture key;
    public AudioClip door_sound;
    public AudioClip door_open;

    /// <summary>
    /// Hides the key icon when any collider leaves; the icon comes back only while the player
    /// stands at a door whose key is held.
    /// </summary>
    public void OnTriggerExit()
    {
        key.enabled = false;
    }

    public void OnTriggerStay(Collider col)
    {
		if (col.gameObject.tag == "Player")
		{
			// The restaurant entry needs no key and never shows the key icon.
			if(gameObject.name == "old_restaurant_entry")
			{
                if (Input.GetKeyDown(KeyCode.E))
                {
                    audio.clip = door_open;
                    audio.Play();
                    // Name_scene is written before LoadLevel is called, so it already holds the
                    // destination when the fade to the loading scene begins.
                    MySingleton.Instance.Name_scene = "old_restaurant";
                    Debug.Log(MySingleton.Instance.Name_scene);
                    MySingleton.Instance.Is_running = false;
                    if (MySingleton.Instance.Lantern_on)
                        MySingleton.Instance.Lantern_on = false;
                    AutoFade.LoadLevel("loading", 1f, 1f, Color.black);
                }
			}
			if(gameObject.name == "1st_floor_entry")
			{
				// The first-floor door is opened by Key2, not Key1; the pairing is first floor to
				// Key2, second floor to Key1, third floor to Key3.
				if(MySingleton.Instance.Key2)
				{
                    key.enabled = true;
                    if (Input.GetKeyDown(KeyCode.E))
					{
                        audio.clip = door_open;
                        audio.Play();
                        MySingleton.Instance.Name_scene = "1st_floor";
                        Debug.Log(MySingleton.Instance.Name_scene);
                        MySingleton.Instance.Is_running = false;
                        if (MySingleton.Instance.Lantern_on)
                            MySingleton.Instance.Lantern_on = false;
                        AutoFade.LoadLevel("loading", 1f, 1f, Color.black);
					}
				}
				else
                    if (Input.GetKeyDown(KeyCode.E))
                    {
                        audio.clip = door_sound;
                        audio.Play();
                    }
			}
			if(gameObject.name == "2nd_floor_entry")
			{
				if(MySingleton.Instance.Key1)
				{
                    // The key icon appears only while the matching key flag is set, so it signals
                    // that E will open this door.
                    key.enabled = true;
                    if (Input.GetKeyDown(KeyCode.E))
                    {
                        audio.clip = door_open;
                        audio.Play();
                        MySingleton.Instance.Name_scene = "2nd_floor";
                        Debug.Log(MySingleton.Instance.Name_scene);
                        MySingleton.Instance.Is_running = false;
                        if (MySingleton.Instance.Lantern_on)
                            MySingleton.Instance.Lantern_on = false;
                        AutoFade.LoadLevel("loading", 1f, 1f, Color.black);
                    }
				}
				else
                    if (Input.GetKeyDown(KeyCode.E))
                    {
                        audio.clip = door_sound;
                        audio.Play();
                    }
			}
			if(gameObject.name == "3rd_floor_entry")
			{
				if(MySingleton.Instance.Key3)
				{
                    key.enabled = true;
                    if (Input.GetKeyDown(KeyCode.E))
                    {
                        audio.clip = door_open;
                        audio.Play();
                        MySingleton.Instance.Name_scene = "Ildefonse";
                        Debug.Log(MySingleton.Instance.Name_scene);
                        MySingleton.Instance.Is_running = false;
                        if (MySingleton.Instance.Lantern_on)
                            MySingleton.Instance.Lantern_on = false;
                        AutoFade.LoadLevel("loading", 1f, 1f, Color.black);
                    }
				}
				else
                    if (Input.GetKeyDown(KeyCode.E))
                    {
                        audio.clip = door_sound;
                        audio.Play();
                    }
			}
		}
	}
}
