using UnityEngine;
using System.Collections;

/// <summary>
/// Covers the screen in a colour, loads the level, then uncovers it; it survives the load and
/// removes itself once the screen is clear.
/// </summary>
public class AutoFade : MonoBehaviour
{
    private Color color;
    private float alpha;

    public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
    {
        GameObject fade = new GameObject("AutoFade");
        DontDestroyOnLoad(fade);
        AutoFade auto_fade = fade.AddComponent<AutoFade>();
        auto_fade.color = color;
        auto_fade.StartCoroutine(auto_fade.Fade(level, fadeOutTime, fadeInTime));
    }

    IEnumerator Fade(string level, float fadeOutTime, float fadeInTime)
    {
        for (float t = 0; t < fadeOutTime; t += Time.deltaTime)
        {
            alpha = t / fadeOutTime;
            yield return null;
        }
        alpha = 1;
        Application.LoadLevel(level);
        for (float t = 0; t < fadeInTime; t += Time.deltaTime)
        {
            alpha = 1 - t / fadeInTime;
            yield return null;
        }
        Destroy(gameObject);
    }

    void OnGUI()
    {
        GUI.color = new Color(color.r, color.g, color.b, alpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
    }
}
