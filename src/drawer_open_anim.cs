/*
 * Shows a drawer prompt while the player is inside the trigger. Each E press toggles the drawer by
 * playing open_drawer forwards to open or in reverse to close.
 */
using UnityEngine;

public class drawer_open_anim : MonoBehaviour 
{
    public GUIText guitext;
    private bool isopen;
    public AudioSource audio1;
    public AudioSource audio2;

    public void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            guitext.enabled = true;
            guitext.pixelOffset = new Vector2(0, -Screen.height / 2.5f);
            guitext.text = "Press 'E' to open/close drawer.";
            if (Input.GetKeyDown(KeyCode.E))
            {
                // Both branches test isPlaying, so a press during the animation is ignored and one
                // press cannot both open and close.
                if (!isopen && !animation.isPlaying)
                {
                    animation["open_drawer"].speed = 1;
                    animation.Play("open_drawer");
                    isopen = true;
                    audio1.Play();
                }

                if (isopen && !animation.isPlaying)
                {
                    animation["open_drawer"].speed = -1;
                    animation["open_drawer"].time = animation["open_drawer"].length;
                    animation.Play("open_drawer");
                    audio2.Play();
                    isopen = false;
                }
            }
        }
    }

    public void OnTriggerExit(Collider col)
    {
        // Hides the prompt when any collider leaves, without checking the tag.
        guitext.enabled = false;
    }
}
