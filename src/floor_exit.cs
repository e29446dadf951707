/*
 * On E, if the fear state is off, sets the Stairs flag, clears the running and lantern flags and
 * fades to the loading scene. Name_scene is only logged, so it keeps whatever destination it
 * already held.
 */
using UnityEngine;

public class floor_exit : MonoBehaviour 
{
    public void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                if (!MySingleton.Instance.On_fear)
                {
                    Debug.Log(MySingleton.Instance.Name_scene);
                    MySingleton.Instance.On_fear = false;
                    MySingleton.Instance.Stairs = true;
                    MySingleton.Instance.Is_running = false;
                    if (MySingleton.Instance.Lantern_on)
                        MySingleton.Instance.Lantern_on = false;
                    AutoFade.LoadLevel("loading", 1f, 1f, Color.black);
                }
            }
        }
    }
}
