/*
 * Drives a zombie that walks to one assigned citizen and attacks it, sharing an attack counter
 * with that citizen's Civilian component. A bullet kill adds score and coins and decrements
 * GameGUI.zoombies_count. A trigger hit pays 15 coins and a collision hit pays 10.
 */
using UnityEngine;

public class Zoombies : MonoBehaviour {
	public GameObject  citizen;
	public GameObject blood;
	public bool isalive;
	Civilian c;
	public float speed;

	// Use this for initialization
	void Start () {
		isalive = true;
		c = citizen.GetComponent<Civilian> ();
	}


		
	public void killed(GameObject obj,int score,int coins){
		if(isalive){
		Instantiate (blood, obj.transform.position, Quaternion.identity);
		Destroy (obj);
		GetComponent<BoxCollider> ().enabled = false;
		GetComponent<SphereCollider> ().enabled = false;
		GameGUI.score+=score;
		GameGUI.coins+=coins;
		GameGUI.zoombies_count--;
		isalive = false;
		animation.Play ("HeadShot", PlayMode.StopSameLayer);
		Destroy (gameObject, 3f);
		}
	}
	void OnTriggerEnter(Collider col) {
		if (col.tag == "Bullet") {
			print ("head");
		killed(col.gameObject,1,15);
		}
	}
	

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Bullet") {
			print ("hited");
			killed(collision.gameObject,1,10);
		}
	}

	// Update is called once per frame
	void Update () {
		if(isalive){
		if (Vector3.Distance (transform.position, citizen.transform.position) < 0.7f) {
			transform.LookAt(citizen.transform.position);
			// Each new Attack clip plays the citizen's Afraid clip and adds one to hitcount, which
			// stops counting at 15.
			if(!animation.IsPlaying("Attack") && c.hitcount < 15){			
				animation.Play ("Attack",PlayMode.StopSameLayer);
				c.animation.Play("Afraid", PlayMode.StopSameLayer);
				c.hitcount++;
			}
				
			// Once the citizen has taken 15 hits, the colliders are turned off so bullets no
			// longer register on this zombie.
			if(c.hitcount>=15){
				
				GetComponent<BoxCollider> ().enabled = false;
				GetComponent<SphereCollider> ().enabled = false;
				
			}
		} else {

				animation.Play("Walk",PlayMode.StopSameLayer);
				transform.LookAt(citizen.transform.position);
				transform.position = Vector3.MoveTowards(transform.position, citizen.transform.position, Time.deltaTime*speed);

			}	
		}
	}
}
