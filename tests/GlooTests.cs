/// <summary>
/// Tests for Gloo's movement, jumps, pickups, throws, damage, death and level changes, each on a
/// fresh niveau1 from Niveau. Keys are held through Jeu.Jouer frame counts of 1/60 s, and contacts
/// are sent with Jeu.Toucher. Results are read from the personnage component through Gloo, from
/// Globales, from the glooMarche Animator and from the loaded level name. Y is Gloo's current
/// height.
/// </summary>
public class GlooTests : Niveau
{
	static float Y => Gloo.transform.position.y;

	[Fact]
	public void Marche_a_gauche_puis_court_a_droite()
	{
		// Half a second at 5 units per second to the left gives x -2.5.
		Jeu.Jouer(30, KeyCode.LeftArrow);
		Assert.Equal(-2.5f, Gloo.transform.position.x, 3);
		Assert.Equal(5, Anim("glooMarche").GetFloat("speed"));
		Assert.Equal(270, Objet("glooMarche").transform.eulerAngles.y, 3);
		// From -2.5 to 7.5 in 0.5 s is 20 units per second, which matches the speed parameter of
		// 20.
		Jeu.Jouer(30, KeyCode.D, KeyCode.LeftShift);
		Assert.Equal(7.5f, Gloo.transform.position.x, 3);
		Assert.Equal(20, Anim("glooMarche").GetFloat("speed"));
		Assert.Equal(90, Objet("glooMarche").transform.eulerAngles.y, 3);
		Assert.Equal(14.631f, Gloo.transform.position.z);
	}

	[Fact]
	public void Saute_une_fois_et_retombe_et_rien_en_l_air()
	{
		Jeu.Jouer(1, KeyCode.UpArrow);
		Assert.True(Anim("glooMarche").GetBool("saut"));
		Jeu.Jouer(10);
		Assert.True(Y > 0);
		Jeu.Jouer(1, KeyCode.W);
		// The count is 1, so the W press while airborne played no second jump sound.
		Assert.Equal(1, Gloo.GetComponent<AudioSource>().oneShots);
		Jeu.Jouer(60);
		Assert.Equal(0, Y);
		Assert.False(Anim("glooMarche").GetBool("saut"));
	}

	[Fact]
	public void La_bulle_le_souleve_jusqu_a_ce_qu_il_en_sorte()
	{
		Jeu.Toucher("stay", "Gloo", "bulle");
		Jeu.Jouer(30);
		// Half a second in the bubble lifts Gloo to y 10, which is 20 units per second.
		Assert.Equal(10, Y, 3);
		Jeu.Toucher("exit", "Gloo", "bulle");
		Jeu.Jouer(180);
		Assert.Equal(0, Y);
		Assert.Equal(0, Gloo.forceSaut);
	}

	[Fact]
	public void Ramasse_une_roche_jusqu_a_trois()
	{
		Jeu.Toucher("stay", "Gloo", "RocheRamasser");
		// A stay contact picks up the rock at once, with no frame needed. The pickup object is
		// gone only after the next frame.
		Assert.Equal((1, 1), (Gloo.roche, Globales.roches));
		Assert.Equal(("rocheVide", "rochePleine"), (Gloo.laRoche2.sprite.name, Gloo.laRoche3.sprite.name));
		Jeu.Jouer(1);
		Assert.False(Objet("RocheRamasser"));

		Jeu.Objet("RocheRamasser", "RocheRamasser", 0);
		// At three rocks, the pickup is refused and the object stays.
		Gloo.roche = 3;
		Jeu.Toucher("stay", "Gloo", "RocheRamasser");
		Jeu.Jouer(1);
		Assert.Equal(3, Gloo.roche);
		Assert.True(Objet("RocheRamasser"));
	}

	[Fact]
	public void Lance_une_roche()
	{
		Jeu.Toucher("stay", "Gloo", "RocheRamasser");
		Jeu.Jouer(1, KeyCode.E);
		Assert.Equal((0, 0), (Gloo.roche, Globales.roches));
		var roche = Objet("roche(Clone)").GetComponent<Rigidbody>();
		Assert.Equal("roche", roche.tag);
		Assert.Equal(new Vector3(10, 5, 0), roche.velocity);
		Assert.Equal(Gloo.transform.position, roche.transform.position);
	}

	[Fact]
	public void Sans_roche_ou_en_pause_rien_ne_part()
	{
		Jeu.Jouer(1, KeyCode.Space);
		Assert.False(Objet("roche(Clone)"));
		Jeu.Toucher("stay", "Gloo", "RocheRamasser");
		Time.timeScale = 0;
		Jeu.Jouer(1, KeyCode.E);
		Assert.False(Objet("roche(Clone)"));
		Assert.Equal(1, Gloo.roche);
	}

	[Fact]
	public void Un_ennemi_coute_une_vie_puis_est_inoffensif_une_seconde()
	{
		Jeu.Toucher("enter", "Gloo", "ennemi");
		// Two enter contacts in a row cost only one life, because the capsule collider is off
		// until about one second has passed.
		Jeu.Toucher("enter", "Gloo", "ennemi");
		Assert.Equal(4, Gloo.vie);
		Assert.True(Anim("feuille_5").GetBool("perdre_vie"));
		Assert.False(Objet("ennemi").GetComponent<CapsuleCollider>().enabled);
		Jeu.Jouer(61);
		Assert.Equal("ennemi", Objet("ennemi").tag);
		Assert.True(Objet("ennemi").GetComponent<CapsuleCollider>().enabled);

		Jeu.Objet("baril", "baril", 1);
		Jeu.Toucher("enter", "Gloo", "baril");
		Jeu.Jouer(1);
		Assert.Equal(3, Gloo.vie);
		Assert.False(Objet("baril"));
	}

	[Fact]
	public void Une_balle_blesse_une_fois_sur_deux()
	{
		Jeu.Objet("balle", "balle", 1);
		Jeu.Toucher("enter", "Gloo", "balle");
		Assert.Equal(5, Gloo.vie);
		Jeu.Toucher("enter", "Gloo", "balle");
		Assert.Equal(4, Gloo.vie);
	}

	[Theory]
	[InlineData("mort")]
	[InlineData("mine")]
	[InlineData("ennemi")]
	public void Meurt_et_le_niveau_recommence_trois_secondes_apres(string tag)
	{
		Globales.pointsTotaux = 100;
		Gloo.vie = 1;
		var gloo = Objet("Gloo");
		if (tag == "mort") Jeu.Objet("trou", "mort", 1);
		Jeu.Toucher("enter", "Gloo", tag == "mort" ? "trou" : tag);
		Assert.Equal(1, Anim("glooMarche").GetInteger("mort"));
		// A death removes 25 points from a total of 100.
		Assert.Equal(75, Globales.pointsTotaux);
		Jeu.Jouer(170, KeyCode.RightArrow);
		// Gloo does not move while dead, and the level has not reloaded after 170 frames (about
		// 2.83 s). It has reloaded by 182 frames (about 3.03 s).
		Assert.Equal(0, Gloo.transform.position.x);
		Assert.Same(gloo, Objet("Gloo"));
		Jeu.Jouer(12);
		Assert.Equal("niveau1", Application.loadedLevelName);
		Assert.NotSame(gloo, Objet("Gloo"));
	}

	[Fact]
	public void Une_vie_en_plus_sous_cinq_et_l_energie_donne_dix_points()
	{
		Jeu.Toucher("enter", "Gloo", "vie");
		Jeu.Jouer(1);
		Assert.Equal(5, Gloo.vie);
		Assert.True(Objet("vie"));

		Gloo.vie = 4;
		Jeu.Toucher("enter", "Gloo", "vie");
		Jeu.Jouer(1);
		Assert.Equal(5, Gloo.vie);
		Assert.True(Anim("feuille_5").GetBool("gagner_vie"));
		Assert.False(Objet("vie"));

		Jeu.Toucher("enter", "Gloo", "energie");
		Assert.Equal(10, Globales.points);
		Assert.Equal("10 point(s)", Gloo.champsPoints.text);
	}

	[Theory]
	[InlineData("finNiveau1", "niveau2")]
	[InlineData("finNiveau2", "niveau3")]
	[InlineData("finNiveau3", "loading")]
	public void La_fin_du_niveau_charge_le_suivant_avec_vies_et_points(string fin, string suivant)
	{
		Globales.points = 20;
		Gloo.vie = 4;
		Jeu.Toucher("enter", "Gloo", fin);
		Jeu.Jouer(2);
		Assert.Equal(suivant, Application.loadedLevelName);
		Assert.Equal((4, 40), (Globales.vie, Globales.pointsTotaux));
		// The "loading" scene built by Construire has no Gloo, so the last case checks only
		// Globales.
		if (Objet("Gloo")) Assert.Equal((4, 40), (Gloo.vie, Globales.points));
	}

	[Fact]
	public void Echap_charge_le_menu_et_garde_le_niveau_quitte()
	{
		Jeu.Jouer(1, KeyCode.Escape);
		Assert.Equal(("niveau1", "menu"), (Globales.loadedLevel, Application.loadedLevelName));
	}

	[Fact]
	public void Les_declencheurs_montrent_ce_qu_ils_cachent()
	{
		var pont = Jeu.Objet("pont", "TriggerRoche", 1);
		var chute = Jeu.Objet("chute", "Untagged", 1, false);
		chute.transform.parent = pont.transform;
		chute.AddComponent<Rigidbody>();
		Jeu.Toucher("enter", "Gloo", "pont");
		Assert.True(chute.active);
		// Touching the TriggerRoche object wakes its hidden child and gives it a velocity of 16
		// along x.
		Assert.Equal(new Vector3(16, 0, 0), chute.GetComponent<Rigidbody>().velocity);

		var trigger = Jeu.Objet("Trigger", "Untagged", 1);
		var cache = Jeu.Objet("cache", "Untagged", 1, false);
		cache.transform.parent = trigger.transform;
		Jeu.Toucher("enter", "Gloo", "Trigger");
		Assert.True(cache.active);
	}
}
