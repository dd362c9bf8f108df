/*
 * Follow camera for the object tagged car. While a race is playing, it eases its rotation toward
 * looking at the car and its position toward a point behind and above the car. Both eases run at
 * three quarters of the car's absolute speed per second, so a stopped car leaves the camera still.
 */
using UnityEngine;

public class MyCamera : MonoBehaviour {

	//プレイヤー取る
	Transform playerPos;
    Player playerscript;
	
	//カメラのトランスフォーム
	Transform cameratransform;
	
	Vector3 wantPos;
	Quaternion wantRot;
	public float distance;
	public float cameraheight;

	// Use this for initialization
	void Start () 
	{
        this.transform.position = new Vector3(269f, 1.2f, 381f);
		//見たい場所を上に
		GameObject go_player = GameObject.FindGameObjectWithTag("car");
        playerscript = go_player.GetComponent<Player>();
		playerPos = go_player.transform;

		cameratransform = this.transform;
	}
	// Update is called once per frame
	void Update () 
	{
		//playerPosを中心に回る
		if (GameManager.playing) {
			wantRot = Quaternion.LookRotation(playerPos.position - cameratransform.position);
        
			if(wantRot != cameratransform.rotation)
			{
				//少しずつ回転する
				cameratransform.rotation = 
				Quaternion.Slerp(cameratransform.rotation, wantRot, 
                    Mathf.Abs(playerscript.speed*3 / 4f) * Time.deltaTime);
			}
	
			// The target point lies distance units behind the car along its facing and
			// cameraheight units up along its up axis.
			wantPos = playerPos.position + playerPos.forward * -(distance)+ (playerPos.up*cameraheight);
			if(wantPos != cameratransform.position)
			{
				//少しずつ動いて行って追いかける
				cameratransform.position = 
				Vector3.Lerp(cameratransform.position, wantPos, 
                    Mathf.Abs(playerscript.speed * 3 / 4f) * Time.deltaTime);
			}
		}
	}
}
