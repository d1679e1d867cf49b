/*
 * Pauses the game with timeScale 0 and shows a help image and prompt when something enters this
 * trigger. Pressing Space restores time and hides the image, the prompt and this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AideEnJeu : MonoBehaviour {

	public Image aide;
	public Text space;



	// Use this for initialization
	void Start () {
		space = GameObject.Find ("continuerEspace").GetComponent (typeof(Text)) as Text;
	}
	
	// Update is called once per frame
	void Update () {


		if (Input.GetKey (KeyCode.Space) && aide.gameObject.active) {
			Time.timeScale=1;
			aide.gameObject.SetActive (false);
			space.gameObject.SetActive (false);
			// Deactivating this object stops its trigger from showing the help again.
			this.gameObject.SetActive (false);



		}
			
	}
	void OnTriggerEnter(Collider other){
		aide.gameObject.SetActive (true);
		space.gameObject.SetActive (true);
		Time.timeScale = 0;

	}
}
