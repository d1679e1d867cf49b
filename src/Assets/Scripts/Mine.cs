/*
 * When an object tagged Gloo enters its trigger, the mine plays an explosion sound and spawns an
 * explosion effect. One second later it stops the particles, destroys itself, and removes the
 * effect after two more seconds.
 */
using UnityEngine;
using System.Collections;

public class Mine : MonoBehaviour {




	public GameObject explosion;
	public AudioClip sonExplosion;

	// Use this for initialization
	void Start () {
		// Effect volume comes from the shared Globales setting.
		GetComponent<AudioSource>().volume = Globales.volumeEffet;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	IEnumerator OnTriggerEnter(Collider objetInfos){
		
		
			if(objetInfos.tag=="Gloo"){
				
				GetComponent<AudioSource>().PlayOneShot(sonExplosion);
				
				
				GameObject explose = Instantiate (explosion, this.gameObject.transform.position , this.gameObject.transform.rotation) as GameObject ; 
				
				explose.SetActive (true);
				
				yield return new WaitForSeconds (1);
				
				
				
				
				ParticleEmitter emitter = explose.gameObject.GetComponent (typeof(ParticleEmitter)) as ParticleEmitter;
				emitter.emit=false;
				Destroy(this.gameObject);
				Destroy (explose, 2)  ; 


			}
		}
	}
