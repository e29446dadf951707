/*
 * Spawns one copy of the player prefab at a spawn point chosen by the scene name stored in
 * MySingleton, so the player appears by the entrance they came from.
 */
using UnityEngine;


public class stairs_spawnpoint : MonoBehaviour
{
	public Transform player;
	public Transform spawn_point_default;
	public Transform spawn_point_restaurant;
	public Transform spawn_point_1stfloor;
	public Transform spawn_point_2nd_3rdfloor;


	void Start ()
	{
		Debug.Log (MySingleton.Instance.Name_scene);

		if (MySingleton.Instance.Name_scene == null)
		{
		Instantiate(player, spawn_point_default.position, spawn_point_default.rotation);
		}

		if (MySingleton.Instance.Name_scene == "old_restaurant")
		{
			Instantiate(player, spawn_point_restaurant.position, spawn_point_restaurant.rotation);
		}

		if (MySingleton.Instance.Name_scene == "1st_floor")
		{
			Instantiate(player, spawn_point_1stfloor.position, spawn_point_1stfloor.rotation);
		}

		// Both names share one point; a name matching none of these checks, including an empty
		// string, spawns no player.
		if (MySingleton.Instance.Name_scene == "2nd_floor" || MySingleton.Instance.Name_scene == "Ildefonse")
		{
			Instantiate(player, spawn_point_2nd_3rdfloor.position, spawn_point_2nd_3rdfloor.rotation);
		}
	
	}
}
