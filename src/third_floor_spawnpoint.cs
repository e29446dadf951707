/*
 * Spawns the player at the door point when MySingleton's Door_lock flag is set, otherwise at the
 * default point.
 */
using UnityEngine;

public class third_floor_spawnpoint : MonoBehaviour
{
	public Transform player;
	public Transform spawn_point_default;
	public Transform spawn_point_door;

	void Start ()
	{
		Debug.Log (MySingleton.Instance.Name_scene);

		if (MySingleton.Instance.Door_lock)
		{
			// Cleared here so that later loads use the default point.
			MySingleton.Instance.Door_lock = false;
			Instantiate(player, spawn_point_door.position, spawn_point_door.rotation);
		}

		else
		{
			Instantiate(player, spawn_point_default.position, spawn_point_default.rotation);
		}


	}
}
