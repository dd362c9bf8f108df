using UnityEngine;

public class Wheel : MonoBehaviour {
    Player playerscript;
	// Use this for initialization
	void Start () {
        playerscript = GameObject.FindGameObjectWithTag("car").GetComponent<Player>();	
	}
	
	// Update is called once per frame
	void Update () {

        // Wheels spin only when moving forward, at a rate proportional to speed.
        if (playerscript.speed > 0)
        {
            this.transform.Rotate(new Vector3(90, 0, 0) * Time.deltaTime * playerscript.speed);
        }
	}
}
