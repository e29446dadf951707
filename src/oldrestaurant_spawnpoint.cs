/*
 * Places the player when the restaurant scene starts: at the bathroom spawn point after a fall
 * into the sewers, otherwise at the default one.
 */
using UnityEngine;

public class oldrestaurant_spawnpoint : MonoBehaviour
{
    public Transform player;
    public Transform spawn_point_default;
    public Transform spawn_point_bathroom;
    public GameObject door_falling;

    void Start()
    {
        Debug.Log(MySingleton.Instance.Name_scene);
        if (MySingleton.Instance.Been_in_sewers)
        {
            // Clearing the flag makes the next load of this scene use the default spawn point.
            MySingleton.Instance.Been_in_sewers = false;
            MySingleton.Instance.Name_scene = "old_restaurant";
            Instantiate(player, spawn_point_bathroom.position, spawn_point_bathroom.rotation);
        }
        else
        {
            Instantiate(player, spawn_point_default.position, spawn_point_default.rotation);
        }

    }

}
