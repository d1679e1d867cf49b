/*
 * Moves an enemy every frame and reacts to triggers. A wall tag turns it around. A rock tag stops
 * it, plays an explosion, adds 10 to the shared Globales points, may spawn a life pickup on two
 * levels, refreshes the character's score display, and then destroys the enemy and the rock.
 */
using UnityEngine;
using System.Collections;

public class Ennemis : MonoBehaviour {


	public int direction = -5;
	public GameObject explosion;
	public GameObject objetVie;
	public GameObject monPersonnage;
	public  AudioClip  sonExplosion;
	public Animator blobAnim;
	public GameObject blob;

	void Start () {
		if (blob) blobAnim = blob.GetComponent (typeof(Animator)) as Animator;
		GetComponent<AudioSource>().volume = Globales.volumeEffet;
	}
	
	// Update is called once per frame
	void Update () {
		// The travel axis depends on whether an object named vehicule exists. With direction -5,
		// Vector3.left * -5 gives local +x at 5 units per second.
		if (GameObject.Find("vehicule")){
			transform.Translate(Vector3.left * Time.deltaTime * direction);
		}
		else {
			transform.Translate(Vector3.back * Time.deltaTime * direction);
		}

	}
	IEnumerator OnTriggerEnter(Collider objetInfos){
			if(objetInfos.GetComponent<Collider>().tag=="mur")
		{
			transform.Rotate(0, 180, 0);
			// The collider is off for 0.2 s after turning so that the wall contact does not
			// trigger another turn at once.
			BoxCollider ennemi=GetComponent(typeof(BoxCollider)) as BoxCollider;
			ennemi.enabled=false;
			yield return new WaitForSeconds (0.2f);
			ennemi.enabled=true;
		}
			else if(objetInfos.tag=="roche"){
			// Untagging the rock right away keeps it from entering this branch again during the
			// one-second wait.
			objetInfos.tag="Untagged";
			// Direction 0 halts movement while the explosion plays.
			direction=0;
			GetComponent<AudioSource>().PlayOneShot(sonExplosion);
			GameObject explose = Instantiate (explosion, this.gameObject.transform.position , this.gameObject.transform.rotation) as GameObject ; 
			explose.SetActive (true);

			yield return new WaitForSeconds (1);

			Globales.points +=10;
			Debug.Log("Points = " + Globales.points);
			if (blobAnim) blobAnim.SetBool("sauve",true);

			GameObject vie = null;
			if (Application.loadedLevelName == "niveau2") {
				vie = Instantiate (objetVie, this.gameObject.transform.position - new Vector3(0, 0, 0), Quaternion.identity) as GameObject ; 
				// Adds 10 to each scale axis, so a unit-scale pickup becomes 11. The pickup is
				// removed after 10 seconds.
				vie.gameObject.transform.localScale = (vie.gameObject.transform.localScale + new Vector3(10f, 10f, 10f)); 
				Destroy(vie,10 ) ;
			}
			if (Application.loadedLevelName == "niveau3") {
				vie = Instantiate (objetVie, this.gameObject.transform.position - new Vector3(0, 0, 1), Quaternion.identity) as GameObject ; 
				vie.gameObject.transform.localScale = (vie.gameObject.transform.localScale + new Vector3(10f, 10f, 10f)); 
				Destroy(vie,10 ) ;
			}

			personnage scriptPerso= monPersonnage.GetComponent<personnage>();
			scriptPerso.afficherPoints();

			ParticleEmitter emitter = explose.gameObject.GetComponent (typeof(ParticleEmitter)) as ParticleEmitter;
			emitter.emit=false;
			Destroy (explose, 2)  ; 
			Destroy(this.gameObject);
			Destroy(objetInfos.gameObject);
			}

		
	}

}
