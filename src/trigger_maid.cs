/*
 * The first time the player enters this trigger, the maid jumps and runs off, but only once
 * Been_in_sewers is set; the moving object is destroyed after 1.2 seconds and this trigger 5
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class trigger_maid : MonoBehaviour
{

	public GameObject maid;
	public GameObject movement;
	public Transform target;
	private bool once;
	void Start ()
	{
	if (MySingleton.Instance.Been_in_sewers)
		{
		movement.SetActive(true);
		maid.animation ["idle"].speed = 0.6f;
		}

	else
		{
		movement.SetActive(false);
		}

	}

	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && once == false)
		{
		movement.transform.LookAt(target);
		maid.animation ["jump"].speed = 3f;
		maid.animation.CrossFade ("jump");
		movement.animation.Play();
		movement.audio.Play();
		// Stops a second run before this object is destroyed.
		once = true;
		StartCoroutine(wait_till_destroy());
		}

	}

    IEnumerator wait_till_destroy()
	{
		yield return new WaitForSeconds(1.2f);
		Destroy(movement);
		yield return new WaitForSeconds(5f);
		Destroy(gameObject);

	}
}
