/*
 * Entering this trigger drops the player into the sewers. It sets Name_scene to sewers, sets the
 * Sewers and Been_in_sewers flags that the restaurant scripts read, clears the running and lantern
 * flags, and loads the loading scene.
 */
using UnityEngine;

public class sewers_fall : MonoBehaviour 
{
	public void OnTriggerEnter (Collider col) 
	{
		if (col.gameObject.tag == "Player")
        {
            MySingleton.Instance.Name_scene = "sewers";
            MySingleton.Instance.Sewers = true;
            MySingleton.Instance.Been_in_sewers = true; 
            MySingleton.Instance.Is_running = false;
            if (MySingleton.Instance.Lantern_on)
                MySingleton.Instance.Lantern_on = false;
            Debug.Log(MySingleton.Instance.Name_scene);
            AutoFade.LoadLevel("loading", 0.2f, 1f, Color.black);
        }
	}
}
