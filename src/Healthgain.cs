/*
 * Healing pickup that disappears after twelve seconds or when hit by a "Bullet"-tagged object,
 * which raises the shared static GameGUI.health_power by .04, capped at .23.
 */
using UnityEngine;

public class Healthgain : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Destroy(this.gameObject, 12f);
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Bullet")
        {
            // For example, .20 plus .04 gives .24, which exceeds the cap, so health becomes .23.
            if (GameGUI.health_power + .04f > .23f)
            {
                GameGUI.health_power = .23f;
            }
            else
            {
                GameGUI.health_power += .04f;
            }
            Destroy(this.gameObject);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
