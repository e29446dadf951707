/*
 * Records in MySingleton that the second-floor area was entered, then removes this trigger object
 * when something leaves it.
 */
using UnityEngine;

public class beenin_2ndfloor : MonoBehaviour 
{
	public void OnTriggerEnter (Collider col) 
    {
        if (col.gameObject.tag == "Player")
        {
            Debug.Log("been in 2nf floor");
        }
        MySingleton.Instance.Been_in_2nd_floor = true;
	}
    public void OnTriggerExit(Collider col)
    {
        Destroy(gameObject);
    }
}
