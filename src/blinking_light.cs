/*
 * Toggles this object's light on and off forever, waiting a random 0.02 to 0.4 seconds between
 * flips.
 */
using UnityEngine;
using System.Collections;

public class blinking_light : MonoBehaviour 
{
    IEnumerator Start()
    {
        while (true)
        {
            light.enabled = !light.enabled;
            yield return new WaitForSeconds(Random.Range(0.02f, 0.4f));
        }
    }
}
