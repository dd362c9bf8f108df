using UnityEngine;

public class Coin : MonoBehaviour {
    public AudioClip coinsound;
    GameManager gamemanager;
    Transform cointransform;

    void Awake()
    {
        // Starts disabled so Update only spins the coin while some camera can see it.
        this.enabled = false;
        // Found here, as trigger messages also reach a coin that was never seen and so never started.
        gamemanager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameManager>();
    }

	// Use this for initialization
	void Start () {
        cointransform = this.transform;
	}
	
	// Update is called once per frame
	void Update () {
        cointransform.Rotate(new Vector3(0, 0, 180) * Time.deltaTime);
	}

    void OnTriggerEnter(Collider c)
    {
        AudioSource.PlayClipAtPoint(coinsound, this.transform.position);
        // Each coin counts as one second, since GameManager subtracts coinnum in seconds from the
        // elapsed time.
        gamemanager.coinnum++;
        // Any collider that enters picks the coin up, not just the car.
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
