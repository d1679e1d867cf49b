// The game keeps its state in statics: tests run one at a time, each on a fresh niveau1 of the example.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Niveau
{
	/// <summary>
	/// xUnit builds a new instance per test. Statics are reset before the load, so Start reads
	/// these values, and timeScale returns to 1 after a test that paused. One frame then runs.
	/// </summary>
	protected Niveau()
	{
		Globales.vie = 5;
		Globales.points = Globales.pointsTotaux = Globales.roches = 0;
		Globales.volumeMusique = Globales.volumeEffet = 1;
		Time.timeScale = 1;
		Jeu.Charger("niveau1");
		Jeu.Jouer(1);
	}

	protected static GameObject Objet(string nom) => GameObject.Find(nom);
	protected static personnage Gloo => Objet("Gloo").GetComponent<personnage>();
	protected static Animator Anim(string nom) => Objet(nom).GetComponent<Animator>();
}
