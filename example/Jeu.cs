// The start: plays Unity's part for Gloo's level on the stand-in in stubs/UnityEngine. It builds the
// scene of each level in code, then reads frames and trigger messages from standard input.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every level name that starts with "niveau" gets the same scene from Construire, so niveau1,
/// niveau2 and niveau3 differ only in what the scripts do with the level name. Names such as
/// "menu", "fin" or "loading" load an empty scene.
/// </summary>
public static class Jeu
{
	public static void Main()
	{
		Charger("niveau1");
		string ligne;
		// ReadLine returns null at the end of input, which ends the loop and the program.
		while ((ligne = Console.ReadLine()) != null)
		{
			var mots = ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Only a line of exactly three words led by enter, stay or exit is a trigger, such as
			// "enter Gloo mine". Any other line, including an empty one, plays frames.
			if (mots.Length == 3 && mots[0] is "enter" or "stay" or "exit") Toucher(mots[0], mots[1], mots[2]);
			else Jouer(mots);
			var gloo = GameObject.Find("Gloo");
			// The truth test on gloo is false when Find returned nothing, so perso stays null and
			// the status line below shrinks to the level name alone.
			var perso = gloo ? gloo.GetComponent<personnage>() : null;
			// The 0.## format prints at most two decimals, so 7.5 prints as "7.5" and 0 prints as
			// "0".
			Console.WriteLine(Application.loadedLevelName + (perso ? $": vies {perso.vie}, points {Globales.points}, roches {perso.roche}, x {gloo.transform.position.x:0.##}, y {gloo.transform.position.y:0.##}" : ""));
		}
	}

	public static void Charger(string niveau)
	{
		// Construire is set as the host's loader before LoadLevel is called. The zero-length frame
		// that follows then advances no time.
		Host.loader = Construire;
		Application.LoadLevel(niveau);
		Host.Frame(0);
	}

	// A frame of 1/60 s, or as many as the number on the line, with the keys named there held.
	static void Jouer(string[] mots)
	{
		var touches = new List<KeyCode>();
		// Leading all-digit words are the frame count and are skipped here. In "30 LeftArrow
		// LeftShift" the keys are LeftArrow and LeftShift.
		foreach (var mot in mots.SkipWhile(m => m.All(char.IsDigit)))
			if (Enum.TryParse(mot, out KeyCode touche)) touches.Add(touche);
			else Console.WriteLine("no key named " + mot);
		// Only the first word is read as the count, so a line with no leading number plays a
		// single frame.
		Jouer(mots.Length > 0 && int.TryParse(mots[0], out var images) ? images : 1, touches.ToArray());
	}

	public static void Jouer(int images, params KeyCode[] touches)
	{
		// The held set is replaced on each call, not added to. A key held over several calls must
		// be named each time, and Jouer(n) with no keys releases every key.
		Host.keys.Clear();
		Host.keys.UnionWith(touches);
		// Each frame is 1/60 s, so 60 frames make one second of game time.
		for (var i = 0; i < images; i++) Host.Frame(1 / 60f);
	}

	// The object named a meets the trigger of the object named b: both get the message, each with the other's Collider.
	public static void Toucher(string quoi, string a, string b)
	{
		GameObject objetA = GameObject.Find(a), objetB = GameObject.Find(b);
		if (!objetA || !objetB)
		{
			// When both objects are missing, objetA is false, so the message names a.
			Console.WriteLine("no active object named " + (objetA ? b : a));
			return;
		}
		// The first letter is capitalised, so "stay" becomes "OnTriggerStay".
		var message = "OnTrigger" + char.ToUpper(quoi[0]) + quoi.Substring(1);
		objetA.SendMessage(message, objetB.GetComponent<Collider>());
		objetB.SendMessage(message, objetA.GetComponent<Collider>());
	}

	/// <summary>
	/// Every object sits at y 0 and z 14.631 with a BoxCollider. Passing actif false leaves it
	/// inactive, as the explosion templates and hidden children are.
	/// </summary>
	public static GameObject Objet(string nom, string tag, float x, bool actif = true)
	{
		var objet = new GameObject(nom) { tag = tag };
		objet.transform.position = new Vector3(x, 0, 14.631f);
		objet.AddComponent<BoxCollider>();
		objet.SetActive(actif);
		return objet;
	}

	static AudioClip Son(float duree) => new AudioClip { length = duree };

	static AudioSource Piste(Component objet, float duree)
	{
		// The source goes on the component's own object, so the four music tracks share the single
		// "musique" object.
		var piste = objet.gameObject.AddComponent<AudioSource>();
		piste.clip = Son(duree);
		return piste;
	}

	public static GameObject Explosion(string nom)
	{
		var explosion = Objet(nom, "Untagged", 0, false);
		explosion.AddComponent<ParticleEmitter>();
		return explosion;
	}

	static void Construire(string niveau)
	{
		if (!niveau.StartsWith("niveau")) return;
		var gloo = Objet("Gloo", "Gloo", 0);
		gloo.AddComponent<CharacterController>();
		gloo.AddComponent<AudioSource>();
		var perso = gloo.AddComponent<personnage>();
		var modele = new GameObject("glooMarche");
		modele.transform.parent = gloo.transform;
		modele.AddComponent<Animator>();
		// The scene's inspector values, written after the constructor as Unity does.
		perso.vie = 5;
		perso.vitesseAvance = 5;
		perso.gravite = 10;
		perso.direction = 1;
		// All four of Gloo's sounds share one clip of 1 s.
		perso.sonMort = perso.sonPoints = perso.sonSaut = perso.sonRoche = Son(1);
		// The thrown-rock template is itself a live object tagged roche at x 0. The tests look for
		// its copies under "roche(Clone)".
		perso.objetRoche = Objet("roche", "roche", 0).AddComponent<Rigidbody>();
		perso.champsPoints = new GameObject("points").AddComponent<Text>();
		perso.imageRocheVide = new Sprite { name = "rocheVide" };
		perso.imageRochePleine = new Sprite { name = "rochePleine" };
		perso.laRoche1 = new GameObject("roche1").AddComponent<Image>();
		perso.laRoche2 = new GameObject("roche2").AddComponent<Image>();
		perso.laRoche3 = new GameObject("roche3").AddComponent<Image>();
		// The tests read life gains and losses on feuille_5.
		for (var i = 1; i <= 5; i++) new GameObject("feuille_" + i).AddComponent<Animator>();

		var musique = new GameObject("musique").AddComponent<Musique>();
		musique.intro = Piste(musique, 20);
		musique.loop = Piste(musique, 40);
		musique.loop2 = Piste(musique, 40);
		musique.Jackson = Piste(musique, 30);
		(musique.introTempsFin, musique.loopTempsFin) = (16, 32);
		// Only the intro is started here. The other tracks stay stopped until Musique starts them.
		musique.intro.Play();

		// The enemy starts at x 10, facing 270 degrees, and has both a box and a capsule collider.
		var ennemi = Objet("ennemi", "ennemi", 10);
		ennemi.transform.eulerAngles = new Vector3(0, 270, 0);
		ennemi.AddComponent<CapsuleCollider>();
		ennemi.AddComponent<AudioSource>();
		var script = ennemi.AddComponent<Ennemis>();
		script.monPersonnage = gloo;
		script.explosion = Explosion("explosion");
		script.objetVie = Objet("vieEnnemi", "vie", 10);
		script.blob = new GameObject("blob");
		script.blob.AddComponent<Animator>();
		script.sonExplosion = Son(1);
		// The wall is at x 20, and the pickups and bubble stand at x 3, 4, 5 and 6.
		Objet("mur", "mur", 20);
		Objet("RocheRamasser", "RocheRamasser", 3);
		Objet("energie", "energie", 4);
		Objet("vie", "vie", 5);
		Objet("bulle", "bulle", 6);

		var mine = Objet("mine", "mine", 15);
		mine.AddComponent<AudioSource>();
		var scriptMine = mine.AddComponent<Mine>();
		scriptMine.explosion = Explosion("explosionMine");
		scriptMine.sonExplosion = Son(1);

		var aide = Objet("AideEnJeu", "Untagged", 2).AddComponent<AideEnJeu>();
		aide.aide = Objet("aide", "Untagged", 0, false).AddComponent<Image>();
		new GameObject("continuerEspace").AddComponent<Text>();
		// All three level ends are at x 30, so each level holds all of them.
		Objet("finNiveau1", "Untagged", 30);
		Objet("finNiveau2", "Untagged", 30);
		Objet("finNiveau3", "Untagged", 30);
	}
}
