/*
 * Runs a stationary boss that fires projectiles at the player character on a timer until a
 * collider tagged "roche" touches it. Start turns firing on and reads each blob's Animator. Update
 * advances the shared timer and shoots. OnTriggerEnter is run by Unity as a coroutine: it clears
 * bossActive to stop shooting, then awards points, frees the blobs, drops a life pickup on two
 * named levels and destroys itself and the rock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class miniboss : MonoBehaviour
{
	public GameObject objetVie;

	public GameObject monPersonnage;

	public Rigidbody balle;

	public AudioClip sonExplosion;

	public Animator blobAnim;

	public Animator blobAnim2;

	public Animator blobAnim3;

	public Animator blobAnim4;

	public GameObject blob;

	public GameObject blob2;

	public GameObject blob3;

	public GameObject blob4;

	public bool bossActive;

	public GameObject explosion;

	public float timer;

	public int waitingTime;

	public virtual void Start()
	{
		bossActive = true;
		// The effect volume is read only once here, so later changes to Globales.volumeEffet don't
		// reach this source.
		GetComponent<AudioSource>().volume = Globales.volumeEffet;
		if (blob)
			blobAnim = (Animator)blob.GetComponent(typeof(Animator));
		if (blob2)
			blobAnim2 = (Animator)blob2.GetComponent(typeof(Animator));
		if (blob3)
			blobAnim3 = (Animator)blob3.GetComponent(typeof(Animator));
		if (blob4)
			blobAnim4 = (Animator)blob4.GetComponent(typeof(Animator));
	}
	
	public virtual void Update()
	{
		float delaiTir = 4.75f;
		if (bossActive) {
			timer += Time.deltaTime;
			// delaiTir truncates to 4, so the first shot comes once timer passes 4 s; resetting
			// timer to 3 after each shot makes later shots about 1 s apart.
			waitingTime = (int)delaiTir;
			if (!(timer <= waitingTime)) {
				Vector3 distancePerso = monPersonnage.transform.position - gameObject.transform.position;
				Rigidbody balleInstance = (Rigidbody)Instantiate(balle, gameObject.transform.position - new Vector3(0, 0, 0), Quaternion.LookRotation(distancePerso));
				balleInstance.velocity = balleInstance.transform.forward * 10;
				// Bullets that hit nothing are removed after 3 s.
				Destroy(balleInstance.gameObject, 3);
				timer = 3f;
			}
		}
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider objetInfos)
	{
		if (objetInfos.tag == "roche") {
			// Cleared first so the boss stops firing during the one-second wait below.
			bossActive = false;
			GetComponent<AudioSource>().PlayOneShot(sonExplosion);
			GameObject explose = (GameObject)Instantiate(explosion, gameObject.transform.position, gameObject.transform.rotation);
			explose.SetActive(true);
			yield return new WaitForSeconds(1);
			Globales.points += 10;
			Debug.Log("Points = " + Globales.points);
			if (blobAnim) {
				blobAnim.SetBool("sauve", true);
				blobAnim2.SetBool("sauve", true);
				blobAnim3.SetBool("sauve", true);
				blobAnim4.SetBool("sauve", true);
			}
			GameObject vie = null;
			if (Application.loadedLevelName == "niveau2") {
				vie = (GameObject)Instantiate(objetVie, gameObject.transform.position - new Vector3(0, 0, 0), Quaternion.identity);
				// Adds 10 to each scale axis rather than multiplying, so a pickup at scale 1
				// becomes 11.
				vie.gameObject.transform.localScale = vie.gameObject.transform.localScale + new Vector3(10f, 10f, 10f);
				Destroy(vie, 10);
			}
			if (Application.loadedLevelName == "niveau3") {
				vie = (GameObject)Instantiate(objetVie, gameObject.transform.position - new Vector3(0, 0, 1), Quaternion.identity);
				vie.gameObject.transform.localScale = vie.gameObject.transform.localScale + new Vector3(10f, 10f, 10f);
				Destroy(vie, 10);
			}
			personnage scriptPerso = monPersonnage.GetComponent<personnage>();
			scriptPerso.afficherPoints();
			ParticleEmitter emitter = (ParticleEmitter)explose.gameObject.GetComponent(typeof(ParticleEmitter));
			emitter.emit = false;
			Destroy(explose, 2);
			Destroy(gameObject);
			Destroy(objetInfos.gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
	
}
