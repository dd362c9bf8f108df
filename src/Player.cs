/*
 * Drives the car while a race is playing. Speed eases toward maxspeed, rising 9 or falling 5 units
 * per second, and the car moves along its facing. Holding a touch on the left or right half of the
 * screen turns the car 70 degrees per second.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    public int maxspeed;
	public float speed ;//移動速度
    Transform playertransform;

    // Use this for initialization
    void Start () {
        speed = 0;
        this.transform.position = new Vector3(269f, 0.4f, 384f);
        playertransform = this.transform;

    }
	
	// Update is called once per frame
	void Update () 
	{

		if (GameManager.playing) {

			if(speed > maxspeed)speed -= 5f * Time.deltaTime;
			if(speed < maxspeed)speed += 9f * Time.deltaTime;
			playertransform.position += playertransform.forward * speed * Time.deltaTime;

			if(Input.touchCount > 0){
				if(Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved){
					Touch touch = Input.GetTouch(0);
					if(touch.position.x < Screen.width / 2){
						playertransform.Rotate(playertransform.up *70f * -1 * Time.deltaTime);
					}else
						playertransform.Rotate(playertransform.up *70f * Time.deltaTime);
				}
			}
		}
	}
}
