/*
 * Spinning pickup that runs only while visible. Entering its trigger plays a sound, adds powup to
 * the entering Player's speed, and destroys the pickup; Player then eases that speed back down
 * toward maxspeed.
 */
using UnityEngine;

public class Pow : MonoBehaviour {
    public AudioClip powsound;
    public int powup;
    Transform powtransform;

    void Awake()
    {
        this.enabled = false;
    }

	// Use this for initialization
	void Start () {
        powtransform = this.transform;
	}
	
	// Update is called once per frame
	void Update () {
        powtransform.Rotate(new Vector3(240, 0, 0) * Time.deltaTime);
	}

    void OnTriggerEnter(Collider c)
    {
        AudioSource.PlayClipAtPoint(powsound, this.transform.position);
        c.GetComponent<Player>().speed += powup;
        Destroy(this.gameObject);
    }

    void OnBecameVisible()
    {
        this.enabled = true;
    }

    void OnBecameInvisible()
    {
        this.enabled = false;
    }
}
