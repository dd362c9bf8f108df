/*
 * Entering or staying in this trigger sets the car's speed to -3 so the car backs off; only
 * entering plays the sound.
 */
using UnityEngine;

public class Wall : MonoBehaviour {
    public AudioClip wallsound;
    Player playerscript;
    void Start()
    {
        playerscript = GameObject.FindGameObjectWithTag("car").GetComponent<Player>();
    }
    void OnTriggerEnter(Collider c)
    {
        AudioSource.PlayClipAtPoint(wallsound, this.transform.position);
        playerscript.speed = -3;
	}

    void OnTriggerStay(Collider c)
    {
        playerscript.speed = -3;
    }
}
