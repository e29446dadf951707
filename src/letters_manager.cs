/*
 * Lets the player read a letter by holding E inside its trigger. The object's name picks which
 * texture from letters is shown, and showletter stays true from key down to key up. OnGUI draws
 * that texture over the screen while the flag is set, and leaving the trigger hides both the
 * letter and the prompt.
 */
using UnityEngine;

public class letters_manager : MonoBehaviour 
{
	public GUIText guitext;
	/// <summary>
	/// Holds the texture currently on display; each E press overwrites it.
	/// </summary>
	public Texture text;
	/// <summary>
	/// Indexed by the letter number minus one, so letter1 to letter6 need at least six entries; an
	/// object named letter3 shows letters[2].
	/// </summary>
	public Texture[] letters;
    private bool showletter;

    public void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            guitext.enabled = true;
            guitext.pixelOffset = new Vector2(0, -Screen.height / 2.5f);
            guitext.text = "Press and hold 'E' to read.";
            if (gameObject.name == "letter1")
            {
                if (Input.GetKeyDown(KeyCode.E))
                {
                    text = letters[0];
                    showletter = true;
                    audio.Play();
                }
                // Releasing E hides the letter, so it stays up only while the key is held.
                if (Input.GetKeyUp(KeyCode.E))
                {
                    showletter = false;
                }
            }
            if (gameObject.name == "letter2")
            {
                if (Input.GetKeyDown(KeyCode.E))
                {
                    text = letters[1];
                    showletter = true;
                    audio.Play();
                }
                if (Input.GetKeyUp(KeyCode.E))
                {
                    showletter = false;
                }
            }
            if (gameObject.name == "letter3")
            {
                if (Input.GetKeyDown(KeyCode.E))
                {
                    text = letters[2];
                    showletter = true;
                    audio.Play();
                }
                if (Input.GetKeyUp(KeyCode.E))
                {
                    showletter = false;
                }
            }
            if (gameObject.name == "letter4")
            {
                if (Input.GetKeyDown(KeyCode.E))
                {
                    text = letters[3];
                    showletter = true;
                    audio.Play();
                }
                if (Input.GetKeyUp(KeyCode.E))
                {
                    showletter = false;
                }
            }
            if (gameObject.name == "letter5")
            {
                if (Input.GetKeyDown(KeyCode.E))
                {
                    text = letters[4];
                    showletter = true;
                    audio.Play();
                }
                if (Input.GetKeyUp(KeyCode.E))
                {
                    showletter = false;
                }
            }
            if (gameObject.name == "letter6")
            {
                if (Input.GetKeyDown(KeyCode.E))
                {
                    text = letters[5];
                    showletter = true;
                    audio.Play();
                }
                if (Input.GetKeyUp(KeyCode.E))
                {
                    showletter = false;
                }
            }
        }
    }


    public void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Clearing showletter here keeps the letter from staying on screen if the player walks
            // away while still holding E.
            showletter = false; 
            guitext.enabled = false;
        }
    }


    void OnGUI()
    {
        // With ScaleToFit and an image aspect of 0.7, a 1920 by 1080 screen gets the texture drawn
        // 756 wide and 1080 high, centred and alpha-blended.
        if (showletter)
            GUI.DrawTexture(new Rect(0.0f, 0.0f, Screen.width, Screen.height), text, ScaleMode.ScaleToFit, true, 0.7f);
    }
}
