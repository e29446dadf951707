using UnityEngine;

public class follow_player : MonoBehaviour 
{
    public GameObject m_player;
    public GameObject maid;

    void Start()
    {
        // Replaces any inspector value with the first Player-tagged object at Start.
        m_player = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {
        // Within 1.1 units the follower idles at 0.6 speed and its audio pauses; farther away it
        // walks, its audio plays again, and it re-targets the player every frame.
        if (Vector3.Distance(transform.position, m_player.transform.position) < 1.1f)
        {
            maid.animation["idle"].speed = 0.6f;
            maid.animation.CrossFade("idle");
            audio.Pause();
        }
        else
        {
            maid.animation.CrossFade("walk");
            if (!audio.isPlaying)
                audio.Play();
            GetComponent<NavMeshAgent>().destination = m_player.transform.position;
        }
    }
}
