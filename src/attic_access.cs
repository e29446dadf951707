/*
 * Shows a climb prompt while the player stands in the trigger. On E it sets the destination scene
 * to attic, clears the fear and lantern flags, then fades to the loading scene.
 */
using UnityEngine;

public class attic_access : MonoBehaviour 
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
            // The offset is negative, so on a 1080-pixel-high screen the prompt sits 432 pixels
            // below its anchor.
            guitext.pixelOffset = new Vector2(0, -Screen.height / 2.5f);
            guitext.text = "Press 'E' to climb.";
            if (Input.GetKeyDown(KeyCode.E))
            {
                MySingleton.Instance.Name_scene = "attic";
                MySingleton.Instance.On_fear = false;
                if (MySingleton.Instance.Lantern_on)
                    MySingleton.Instance.Lantern_on = false;
                Debug.Log(MySingleton.Instance.Name_scene);
                AutoFade.LoadLevel("loading", 1f, 1f, Color.black);
            }
        }
    }
}
