/*
 * Shows a climb prompt while the player is in the trigger. On E, when the fear state is off, it
 * clears the running and lantern flags and fades straight to the old_restaurant scene instead of
 * the loading scene.
 */
using UnityEngine;

public class sewers_exit : MonoBehaviour 
{
    public GUIText guitext;

    public void OnTriggerExit()
    {
        guitext.enabled = false;
    }

    public void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            guitext.enabled = true;
            guitext.pixelOffset = new Vector2(0, -Screen.height / 2.5f);
            guitext.text = "Press 'E' to climb.";
            if (Input.GetKeyDown(KeyCode.E))
            {
                if (!MySingleton.Instance.On_fear)
                {
                    Debug.Log(MySingleton.Instance.Name_scene);
                    MySingleton.Instance.On_fear = false;
                    MySingleton.Instance.Is_running = false;
                    if (MySingleton.Instance.Lantern_on)
                        MySingleton.Instance.Lantern_on = false;
                    // Name_scene is not set here; oldrestaurant_spawnpoint reads Been_in_sewers to
                    // choose the spawn point and rewrites the name itself.
                    AutoFade.LoadLevel("old_restaurant", 1f, 4f, Color.black);
                }
            }
        }
    }
}
