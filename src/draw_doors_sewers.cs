/*
 * Sets up the sewer-entrance area from MySingleton flags when the scene starts. Once Sewers is
 * set, it hides this object and the dirt, shows the broken door and makes col_no_sewers solid.
 * Once Been_in_2nd_floor is set, it removes colider and enables the smoke sound.
 */
using UnityEngine;

public class draw_doors_sewers : MonoBehaviour 
{
    public GameObject colider;
    public GameObject dirt;
    public GameObject broke_door;
    public GameObject col_no_sewers;
    public GameObject sound_smoke;

    void Start()
    {
        if (MySingleton.Instance.Sewers)
        {
            renderer.enabled = false;
            dirt.renderer.enabled = false;
            broke_door.renderer.enabled = true;
            col_no_sewers.collider.isTrigger = false;
        }
        if(MySingleton.Instance.Been_in_2nd_floor)
        {
            Destroy(colider);
            sound_smoke.SetActive(true);
        }
    }
    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
            audio.Play();
    }
}
