/*
 * Chains an intro into two alternating loop sources, with permissionJouer allowing each handoff
 * only once per pass. Holding a right key and a left key together pauses whichever part is
 * playing, records it in pause, and plays a hidden track. Releasing any of those keys pauses the
 * hidden track and replays the recorded part.
 */
using UnityEngine;

public class Musique : MonoBehaviour {



	//Les 3 morceaux de la musique
	public AudioSource intro;
	public float introTempsFin;
	public AudioSource loop;
	public AudioSource loop2;
	public float loopTempsFin;
	public AudioSource Jackson;
	public string pause;

	private bool permissionJouer = true;
	void Start () {

		loop.volume = Globales.volumeMusique;
		loop2.volume =	Globales.volumeMusique;
		intro.volume = Globales.volumeMusique;
		Jackson.volume = Globales.volumeMusique;
	}
	
	// Update is called once per frame
	void Update () {

		//Boucle de la musique
		if (intro.isPlaying){

			// The intro is not stopped here; the loop simply starts when the intro reaches
			// introTempsFin.
			if (intro.time >= introTempsFin && permissionJouer){
			
				permissionJouer = false;
				loop.Play ();
			
			}
		}

		if (loop.isPlaying) {

			// The flag is re-armed only between one and half a second before loopTempsFin. The
			// handoff then fires once, even though the previous source keeps playing past the
			// mark.
			if (loop.time >= loopTempsFin-1 && loop.time < loopTempsFin-0.5f && !permissionJouer) permissionJouer = true;

			if (loop.time >= loopTempsFin && permissionJouer){
				permissionJouer = false;
				loop2.Play();

			}

		}
	
		if (loop2.isPlaying) {

			if (loop2.time >= loopTempsFin-1 && loop2.time < loopTempsFin-0.5f && !permissionJouer) permissionJouer = true;
				
			if (loop2.time >= loopTempsFin && permissionJouer){
				permissionJouer = false;
				loop.Play();
					
			}
				
		}

		//Conditions de lancer la musique cachée
		if (Input.GetKey (KeyCode.RightArrow) || Input.GetKey (KeyCode.D))
						if (Input.GetKey (KeyCode.LeftArrow) || Input.GetKey (KeyCode.A))
								if (Input.GetKey (KeyCode.LeftArrow) || Input.GetKey (KeyCode.A))
										if (Input.GetKey (KeyCode.RightArrow) || Input.GetKey (KeyCode.D))
												if (!Jackson.isPlaying) { 
														// Reached only while a right key and a left key are
														// both held and the hidden track is idle. If several
														// sources are playing, the last one checked is the
														// one stored in pause.
														if (intro.isPlaying) { 
															intro.Pause (); 
															pause = "intro"; 
														} 
														if (loop.isPlaying) {
															loop.Pause (); 
															pause = "loop"; 
														} 
														if (loop2.isPlaying) { 
															loop2.Pause (); 
															pause = "loop2"; 
														} 
										
														Jackson.Play (); 
												}
		if (Jackson.isPlaying) if (Input.GetKeyUp (KeyCode.RightArrow) || Input.GetKeyUp (KeyCode.D) || Input.GetKeyUp (KeyCode.LeftArrow) || Input.GetKeyUp (KeyCode.A)) {
			Jackson.Pause ();
		
		
			if (pause == "intro") 
			{
				intro.Play (); 
			} 
			else if (pause == "loop") 
			{
				loop.Play ();
			}
			else if (pause == "loop2") 
			{
				loop2.Play ();
			}
		}
	}
}
