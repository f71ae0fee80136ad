/*
 * Spawns random zombie prefabs at random points on a repeating timer, up to 15 at once. The timer
 * speeds up as the spawn total grows. ZommbieMovement decrements the static onscene_count when a
 * zombie dies.
 */
using UnityEngine;

public class ZoombieHandling : MonoBehaviour {
	public GameObject[] zombies;
	public Transform[] points;
	public static int onscene_count;
	int total_created;
	int previous;
	public Texture2D blood;

	void Start(){
		onscene_count = 0;
		total_created = 0;
		previous = 0;
		InvokeRepeating ("create", 5f, 8f);
	}

	void create(){
		if (onscene_count < 15) {
				
			
			int point_no = Random.Range (0, points.Length);
			int zombie_no = Random.Range (0, zombies.Length);
			print("point no "+point_no);
			// A repeated point shifts to a neighbour. With 4 points, a repeated 3 becomes 2 and a
			// repeated 1 becomes 2.
			if (point_no == previous) {
				if(point_no == points.Length-1){
					point_no-=1;
				}
				else{
					point_no+=1;
				}
			}
			Instantiate (zombies [zombie_no], new Vector3 (points [point_no].position.x, zombies [zombie_no].transform.position.y, points [point_no].position.z), zombies [zombie_no].transform.rotation);
			onscene_count ++;
			total_created++;
			previous = point_no;
		}
		// Each threshold restarts the timer with a shorter interval: 8 s at start, then 6, 5, 4
		// and 3 s after 10, 25, 40 and 60 spawns.
		if(total_created == 10){
			CancelInvoke();
			InvokeRepeating("create",5f,6f);
		}
		else if(total_created == 25){
			CancelInvoke();
			InvokeRepeating("create",5f,5f);
		}
		else if(total_created == 40){
			CancelInvoke();
			InvokeRepeating("create",5f,4f);
		}
		else if(total_created == 60){
			CancelInvoke();
			InvokeRepeating("create",5f,3f);
		}
	}
	void Update () {
	
	}
}
