/*
 * Moves a zombie toward the scene object named "FollowPoint" and attacks once it is within 2.2
 * units. A body hit through OnCollisionEnter adds one to hits, while a trigger hit sets hits to 2.
 * killed finishes the zombie once hits reaches 2 and updates the shared counters in
 * ZoombieHandling and GameGUI and the stored score. A smaller hit pauses movement for a second
 * through stop.
 */
using UnityEngine;

public class ZommbieMovement : MonoBehaviour {
	private Transform target;
	public float speed;
	public bool isalive;
	public GameObject blood;
	public GameObject healthpack;
	private GameObject hit_sound;
	public Texture2D blood_tex;
	bool stop;
	bool show_blood;

	int hits;
	bool reached;
	AudioSource hit_audio;
	// Use this for initialization
	void Start () {
		animation.Play ("Walk",PlayMode.StopSameLayer);
		isalive = true;
		stop = false;
		hits = 0;
		show_blood = false;
		target = GameObject.Find ("FollowPoint").transform;
		reached = true;
		hit_sound = GameObject.Find ("sound");
		hit_audio = hit_sound.GetComponent<AudioSource> ();
	}

	public void killed(GameObject obj){
		if (isalive) {
			Instantiate (blood, obj.transform.position, Quaternion.identity);
			// Two body hits, or one trigger hit, kill; a single body hit only staggers.
			if (hits >= 2) {
				Destroy (obj);
			
				// This cancels the repeating bloodeffect, so the blood overlay stops flashing once
				// the zombie dies.
				CancelInvoke ();
			
				show_blood = false;
				GetComponent<BoxCollider> ().enabled = false;
				GetComponent<SphereCollider> ().enabled = false;
				isalive = false;
				hit_audio.volume = 0;
				ZoombieHandling.onscene_count--;
				GameGUI.killed++;
			
				PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + 10);
			
				animation.Play ("HeadShot", PlayMode.StopSameLayer);
				// Every eighth kill overall drops a health pack, for example kills 8, 16 and 24.
				if (GameGUI.killed % 8 == 0){			
						Instantiate (healthpack, transform.position, Quaternion.identity);
				}
				// The three-second delay lets HeadShot play before removal.
				Destroy (gameObject, 3f);
			} else {
				stop = true;
				animation.Play ("SingleShot", PlayMode.StopSameLayer);
				Invoke("cancelanimation",1f);
			}
		}
			
	}

	void cancelanimation(){
		stop = false;
		animation.Play("Walk",PlayMode.StopSameLayer);
	}
	void OnTriggerEnter(Collider col) {
		if (col.tag == "Bullet") {
			print ("head");
			hits = 2;
			killed(col.gameObject);
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Bullet") {
			print ("hited");
			hits++;
			killed(collision.gameObject);
		}
	}

	void bloodeffect(){
			show_blood = !show_blood;
	
	
	}
	void OnGUI(){
		if (show_blood) {
			GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), blood_tex);
		}
	}
	// Update is called once per frame
	void Update () {
		if (isalive && !stop) {

			if(Vector3.Distance(transform.position,target.position)>2.2f){
				transform.LookAt(target.position);
				transform.position = Vector3.MoveTowards(transform.position, target.position, Time.deltaTime*speed);

			}
			else{
				if(!GameGUI.is_over && !GameGUI.is_pause){
					hit_audio.volume = 1;
				}
				else{
					hit_audio.volume = 0;
				
				}
				print ("Ponch gaya");
				// reached starts true, so the blood flash is scheduled only on the first frame in
				// range; after that it toggles every half second.
				if(reached){
					reached = false;
					InvokeRepeating("bloodeffect",0.5f,0.5f);
				
				}
				if(!animation.IsPlaying("Attack")){
					animation.Play ("Attack",PlayMode.StopSameLayer);
					// Health drops by 0.01 each time a new Attack clip starts, not on every frame.
					GameGUI.health_power-=0.01f;
				}
			}
		}
	}
}
