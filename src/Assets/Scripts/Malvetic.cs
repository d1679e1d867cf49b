/*
 * Runs a boss with three health bars of 100 points each. The current bar chooses its attack, which
 * fires whenever timer exceeds waitingTime. Each rock hit costs 10 points and 0.1 on the matching
 * slider. Losing the last bar stores the final score and loads the end scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Malvetic : MonoBehaviour {
	public int barreVie = 3;
	public int vie = 100;
	public Slider barre1;
	public Slider barre2;
	public Slider barre3;

	public Rigidbody baril;
	public Rigidbody missile;
	public Rigidbody balle;
	public GameObject gloo;
	public float timer = 0;
	public int waitingTime;
	public GameObject bras;
	public int angleBras;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;
		if (timer > waitingTime){
			
			if (barreVie == 3){ 
				// The arm-lowering coroutine runs alongside the barrel throw.
				StartCoroutine(baisserBras());
				Vector3 direction = gloo.transform.position - this.gameObject.transform.position;
				Rigidbody clone;
				clone = Instantiate (baril, transform.position - new Vector3(1,-2, 0), Quaternion.LookRotation (direction)) as Rigidbody;
				clone.velocity = clone.transform.forward * 25;
				// A negative reset lengthens the wait. If waitingTime were 3, a timer of -2 would
				// give 5 seconds until the next barrel.
				timer = -2;
				Destroy (clone.gameObject ,5) ;
			}
			
			else if (barreVie == 2){ 
				Vector3 direction = gloo.transform.position - this.gameObject.transform.position;
				Rigidbody clone;
				clone = Instantiate (missile, transform.position - new Vector3(1,0, 0), Quaternion.LookRotation (direction)) as Rigidbody;
				timer = -5;
				Destroy (clone.gameObject ,3) ;
			}
			else if (barreVie == 1){ 
				bras.gameObject.transform.LookAt(gloo.gameObject.transform);
				// Subtracts a random height of 0 to 5 units (2.5 × a value from 0 to 2) from the
				// aim, so bullets spread at or below the target.
				Vector3 direction = gloo.transform.position - this.gameObject.transform.position - new Vector3(0,2.5f, 0) * Random.Range(0, 2f);
				Rigidbody clone;
				clone = Instantiate (balle, transform.position - new Vector3(1,-2, 0), Quaternion.LookRotation (direction)) as Rigidbody;
				clone.velocity = clone.transform.forward * 20;
				Destroy (clone.gameObject ,1.3f) ;
				// A positive reset shortens the interval to waitingTime minus 3 seconds. If
				// waitingTime is 3 or less, a bullet fires every frame.
				timer = 3f;
			}
	
			
			
		}
			
	}
	void OnTriggerEnter(Collider objetInfos){
		if(objetInfos.tag =="roche"){
			Destroy(objetInfos.gameObject);
			vie -= 10;
			if (barreVie == 3) barre1.value  = barre1.value - 0.1f;  
			else if (barreVie == 2) barre2.value  = barre2.value - 0.1f;  
			else if (barreVie == 1) barre3.value  = barre3.value - 0.1f;  
			// Ten hits empty a bar: vie goes from 100 to 0, resets to 100, and the next bar takes
			// over.
			if (vie <= 0){
				vie = 100;
				barreVie -= 1;  
			}
			if (barreVie <= 0){
	
				// The final score adds 20 per remaining life. For example, 150 points with 3 lives
				// gives 210.
				Globales.pointsTotaux = Globales.points + (Globales.vie * 20);
				Application.LoadLevel("fin");
			}
		}
	}
	/// <summary>
	/// Sweeps the arm's x angle from -90 to 80 in 18 steps of 10 degrees, waiting about 0.01 s
	/// between steps.
	/// </summary>
	IEnumerator baisserBras(){
		angleBras = -100;
		for (int i = 0; i < 18; i++) {
			angleBras = angleBras + 10;
			bras.gameObject.transform.eulerAngles = new Vector3(angleBras, bras.gameObject.transform.eulerAngles.y, bras.gameObject.transform.eulerAngles.z);
		
			yield return new WaitForSeconds(0.01f);
		}
		   
	}
	
}
