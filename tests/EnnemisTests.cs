/// <summary>
/// Tests for enemies, bosses, the mine, the missile and the rain, each run on a fresh niveau1 built
/// by Niveau. Each test drives Jeu.Jouer for a counted number of 1/60 s frames and sends trigger
/// messages through Jeu.Toucher. It then checks the scene by name with GameObject.Find, where
/// spawned copies appear as "name(Clone)". Objects missing from the level, such as the miniboss or
/// Malvetic, are built in the test from Jeu.Objet and Modele templates. A clone that must stay
/// around is renamed so that the next Find picks up a newer one.
/// </summary>
public class EnnemisTests : Niveau
{
	/// <summary>
	/// A template with a Rigidbody at x 0, handed to a script that spawns copies of it.
	/// </summary>
	static Rigidbody Modele(string nom, string tag) => Jeu.Objet(nom, tag, 0).AddComponent<Rigidbody>();

	static void Lancer(string cible)
	{
		var roche = Jeu.Objet("caillou", "roche", 0);
		Jeu.Toucher("enter", "caillou", cible);
		// The stone is renamed so the next Lancer call's touch finds its own new "caillou" and not
		// this one.
		roche.name = "lance";
	}

	[Theory]
	[InlineData("niveau1", false)]
	[InlineData("niveau2", true)]
	[InlineData("niveau3", true)]
	public void Une_roche_arrete_l_ennemi_et_libere_son_blob(string niveau, bool vieLachee)
	{
		// Niveau already loaded niveau1, so this reload only matters for niveau2 and niveau3.
		Jeu.Charger(niveau);
		Jeu.Jouer(1);
		Jeu.Toucher("stay", "Gloo", "RocheRamasser");
		Jeu.Jouer(1, KeyCode.E);
		Jeu.Toucher("enter", "roche(Clone)", "ennemi");
		Assert.Equal(0, Objet("ennemi").GetComponent<Ennemis>().direction);
		Assert.True(Objet("explosion(Clone)"));
		// The reward is still absent after 55 frames (about 0.92 s) and has arrived by 65 frames
		// (about 1.08 s).
		Jeu.Jouer(55);
		Assert.Equal(0, Globales.points);
		Jeu.Jouer(10);
		Assert.Equal(10, Globales.points);
		Assert.Equal("10 point(s)", Gloo.champsPoints.text);
		Assert.True(Anim("blob").GetBool("sauve"));
		Assert.False(Objet("ennemi"));
		Assert.False(Objet("roche(Clone)"));
		Assert.Equal(vieLachee, (bool)Objet("vieEnnemi(Clone)"));
		// The 600 frames are 10 s, after which the dropped life is expected to be gone.
		Jeu.Jouer(600);
		Assert.False(Objet("vieEnnemi(Clone)"));
	}

	[Fact]
	public void L_ennemi_marche_en_x_fait_demi_tour_au_mur_et_marche_en_z_pres_d_un_vehicule()
	{
		var ennemi = Objet("ennemi").transform;
		var x = ennemi.position.x;
		Jeu.Jouer(60);
		// The enemy covers 5 units toward -x in 60 frames, which is 5 units per second.
		Assert.Equal(x - 5, ennemi.position.x, 3);
		Jeu.Toucher("enter", "ennemi", "mur");
		Assert.False(Objet("ennemi").GetComponent<BoxCollider>().enabled);
		Jeu.Jouer(60);
		Assert.Equal(x, ennemi.position.x, 3);
		Assert.True(Objet("ennemi").GetComponent<BoxCollider>().enabled);
		// The only other change is an object named "vehicule" at x 0. After it, the enemy moves 5
		// units toward -z over 60 frames and x stays put.
		Jeu.Objet("vehicule", "Untagged", 0);
		Jeu.Jouer(60);
		Assert.Equal((x, 14.631f - 5), (ennemi.position.x, ennemi.position.z), new Proche());
	}

	[Fact]
	public void Le_miniboss_tire_vers_gloo_jusqu_a_ce_qu_une_roche_l_arrete()
	{
		var boss = Jeu.Objet("miniboss", "Untagged", 10);
		boss.AddComponent<AudioSource>();
		var script = boss.AddComponent<miniboss>();
		script.monPersonnage = Objet("Gloo");
		script.balle = Modele("balle", "balle");
		script.explosion = Jeu.Explosion("explosion");
		script.objetVie = Jeu.Objet("vieBoss", "vie", 0);
		(script.blob, script.blob2, script.blob3, script.blob4) = (Anim("feuille_1").gameObject, Anim("feuille_2").gameObject, Anim("feuille_3").gameObject, Anim("feuille_4").gameObject);
		// No bullet exists at 235 frames (about 3.92 s), and one exists by 245 frames (about 4.08
		// s).
		Jeu.Jouer(235);
		Assert.False(Objet("balle(Clone)"));
		Jeu.Jouer(10);
		var balle = Objet("balle(Clone)");
		Assert.Equal(-10, balle.GetComponent<Rigidbody>().velocity.x, 3);
		// The first shot is renamed so that "balle(Clone)" below finds only a later shot.
		balle.name = "tir1";
		Jeu.Jouer(60);
		Assert.True(Objet("balle(Clone)"));

		Objet("balle(Clone)").name = "tir2";
		Lancer("miniboss");
		Jeu.Jouer(300);
		Assert.False(Objet("balle(Clone)"));
		Assert.False(Objet("tir1"));
		Assert.False(Objet("miniboss"));
		Assert.Equal(10, Globales.points);
		Assert.True(Anim("feuille_4").GetBool("sauve"));
	}

	[Fact]
	public void Malvetic_lance_barils_missiles_puis_balles_et_tombe_apres_trois_barres()
	{
		var malvetic = Jeu.Objet("Malvetic", "Untagged", 20).AddComponent<Malvetic>();
		malvetic.gloo = Objet("Gloo");
		(malvetic.baril, malvetic.missile, malvetic.balle) = (Modele("baril", "baril"), Modele("missile", "Untagged"), Modele("balle", "balle"));
		(malvetic.barre1, malvetic.barre2, malvetic.barre3) = (new GameObject("barre1").AddComponent<UnityEngine.UI.Slider>(),
			new GameObject("barre2").AddComponent<UnityEngine.UI.Slider>(), new GameObject("barre3").AddComponent<UnityEngine.UI.Slider>());
		malvetic.barre1.value = malvetic.barre2.value = malvetic.barre3.value = 1;
		malvetic.bras = Jeu.Objet("bras", "Untagged", 20);
		malvetic.waitingTime = 1;
		Jeu.Jouer(80);
		Assert.Equal(-25, Objet("baril(Clone)").GetComponent<Rigidbody>().velocity.x, 3);
		Assert.Equal(80, malvetic.bras.transform.eulerAngles.x, 3);
		Assert.False(Objet("missile(Clone)"));

		for (var i = 0; i < 10; i++) Lancer("Malvetic");
		// Ten stones empty the first bar: barre1 drops from 1 to 0, barreVie becomes 2, and vie
		// reads 100.
		Assert.Equal((2, 100), (malvetic.barreVie, malvetic.vie));
		Assert.Equal(0, malvetic.barre1.value, 3);
		Jeu.Jouer(190);
		Assert.True(Objet("missile(Clone)"));
		Assert.False(Objet("balle(Clone)"));

		for (var i = 0; i < 10; i++) Lancer("Malvetic");
		Jeu.Jouer(370);
		var balle = Objet("balle(Clone)").GetComponent<Rigidbody>().velocity;
		Assert.True(balle.x < -19 && balle.y <= 0);
		Assert.Equal(-1, malvetic.bras.transform.forward.x, 3);

		// The expected 130 at the end is these 30 points plus 100.
		Globales.points = 30;
		for (var i = 0; i < 9; i++) Lancer("Malvetic");
		// Nine stones leave the third bar at 0.1, so each stone takes 0.1 of a bar.
		Assert.Equal(0.1f, malvetic.barre3.value, 3);
		Lancer("Malvetic");
		Jeu.Jouer(1);
		Assert.Equal(130, Globales.pointsTotaux);
		Assert.Equal("fin", Application.loadedLevelName);
	}

	[Fact]
	public void La_mine_explose_sous_gloo_seulement()
	{
		Jeu.Toucher("enter", "ennemi", "mine");
		Assert.False(Objet("explosionMine(Clone)"));
		Jeu.Toucher("enter", "Gloo", "mine");
		Assert.True(Objet("explosionMine(Clone)"));
		Jeu.Jouer(55);
		Assert.True(Objet("mine"));
		Jeu.Jouer(10);
		Assert.False(Objet("mine"));
	}

	[Fact]
	public void Le_missile_vole_vers_le_cube()
	{
		var cube = Jeu.Objet("Cube", "Untagged", 0);
		// The cube sits at (0, 6) and the missile at (8, 0), 10 units apart.
		cube.transform.position = new Vector3(0, 6, 0);
		var missile = Jeu.Objet("missile", "Untagged", 0);
		missile.transform.position = new Vector3(8, 0, 0);
		missile.AddComponent<missile>();
		Jeu.Jouer(30);
		// After 30 frames (0.5 s) the missile is at (4.8, 2.4). That is 4 units along the unit
		// direction (-0.8, 0.6), so it flies 8 units per second.
		Assert.Equal((4.8f, 2.4f), (missile.transform.position.x, missile.transform.position.y), new Proche());
	}

	[Fact]
	public void La_pluie_lache_une_roche_toutes_les_sept_secondes()
	{
		var pluie = Jeu.Objet("pluie", "Untagged", 50).AddComponent<pluie>();
		pluie.roche = Modele("goutte", "roche").gameObject;
		Jeu.Jouer(1);
		var goutte = Objet("goutte(Clone)");
		Assert.InRange(goutte.transform.position.x, 40, 60);
		Assert.Equal(RigidbodyConstraints.FreezeRotation, goutte.GetComponent<Rigidbody>().constraints);
		goutte.name = "premiere";
		// No new drop appears by 416 frames (about 6.93 s), and one appears by 426 frames (about
		// 7.1 s).
		Jeu.Jouer(415);
		Assert.False(Objet("goutte(Clone)"));
		Jeu.Jouer(10);
		Assert.True(Objet("goutte(Clone)"));
	}

	class Proche : IEqualityComparer<(float, float)>
	{
		public bool Equals((float, float) a, (float, float) b) => Math.Abs(a.Item1 - b.Item1) < 1e-3 && Math.Abs(a.Item2 - b.Item2) < 1e-3;
		/// <summary>
		/// Every pair hashes to 0, so Equals alone decides a match, with a tolerance of 0.001 on
		/// each item.
		/// </summary>
		public int GetHashCode((float, float) a) => 0;
	}
}
