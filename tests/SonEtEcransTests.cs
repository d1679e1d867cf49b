/// <summary>
/// Tests for the music sequence, the Jackson track, the forest sound, the pause for in-game help
/// and the volume options, each on a fresh niveau1. Time is counted in frames of 1/60 s, so 16 * 60
/// is 16 seconds. Music is checked through the isPlaying and time of the four AudioSources on the
/// "musique" object.
/// </summary>
public class SonEtEcransTests : Niveau
{
	static Musique Musique => Objet("musique").GetComponent<Musique>();

	[Fact]
	public void La_musique_enchaine_intro_loop_et_loop2()
	{
		// At just past 16 s, the intro's end time, loop has started beside the intro. By 21 s the
		// 20 s intro clip has run out.
		Jeu.Jouer(16 * 60 + 2);
		Assert.True(Musique.intro.isPlaying && Musique.loop.isPlaying);
		Jeu.Jouer(5 * 60);
		Assert.False(Musique.intro.isPlaying);
		Jeu.Jouer(28 * 60);
		Assert.True(Musique.loop2.isPlaying && Musique.loop.isPlaying);
		Jeu.Jouer(32 * 60);
		Assert.True(Musique.loop.isPlaying);
		// At 81 s, loop's time is back between 0 and 2, so it has restarted.
		Assert.InRange(Musique.loop.time, 0, 2);
	}

	[Fact]
	public void Droite_et_gauche_ensemble_jouent_jackson_a_la_place_de_la_partie_en_cours()
	{
		Jeu.Jouer(20 * 60);
		Jeu.Jouer(60, KeyCode.RightArrow, KeyCode.A);
		Assert.True(Musique.Jackson.isPlaying);
		Assert.False(Musique.loop.isPlaying);
		var temps = Musique.loop.time;
		Jeu.Jouer(1, KeyCode.RightArrow);
		Assert.False(Musique.Jackson.isPlaying);
		Assert.True(Musique.loop.isPlaying);
		Assert.InRange(Musique.loop.time, temps, temps + 0.1f);
	}

	[Fact]
	public void Le_son_de_la_foret_revient_toutes_les_dix_secondes()
	{
		var foret = Jeu.Objet("foret", "Untagged", 0);
		var source = foret.AddComponent<AudioSource>();
		foret.AddComponent<sonForet>();
		Jeu.Jouer(1);
		Assert.Equal(1, source.oneShots);
		// The first sound plays on the first frame. After 596 frames (about 9.93 s) there is still
		// one, and a second arrives by 606 frames (about 10.1 s).
		Jeu.Jouer(595);
		Assert.Equal(1, source.oneShots);
		Jeu.Jouer(10);
		Assert.Equal(2, source.oneShots);
	}

	[Fact]
	public void L_aide_met_le_jeu_en_pause_jusqu_a_espace()
	{
		Jeu.Toucher("stay", "Gloo", "RocheRamasser");
		Jeu.Toucher("enter", "Gloo", "AideEnJeu");
		Assert.True(Objet("aide") && Objet("continuerEspace"));
		Assert.Equal(0, Time.timeScale);
		Jeu.Jouer(1, KeyCode.E);
		Assert.Equal(1, Gloo.roche);
		Jeu.Jouer(1, KeyCode.Space);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Objet("aide") || Objet("continuerEspace") || Objet("AideEnJeu"));
	}

	[Fact]
	public void Les_options_reglent_les_volumes_au_prochain_depart()
	{
		Globales.volumeMusique = 0.4f;
		Globales.volumeEffet = 0.6f;
		var ecran = new GameObject("options");
		var options = ecran.AddComponent<options>();
		options.sliderMusique = ecran.AddComponent<UnityEngine.UI.Slider>();
		options.sliderEffet = ecran.AddComponent<UnityEngine.UI.Slider>();
		Jeu.Jouer(1);
		Assert.Equal((0.4f, 0.6f), (options.sliderMusique.value, options.sliderEffet.value));
		ecran.SendMessage("changerVolumeMusique", 0.5f);
		ecran.SendMessage("changerVolumeEffet", 0.2f);
		ecran.SendMessage("retourMenu", null);
		Jeu.Jouer(1);
		Assert.Equal("menu", Application.loadedLevelName);

		// The new volumes are checked only after niveau1 is loaded again.
		Jeu.Charger("niveau1");
		Jeu.Jouer(1);
		Assert.All(new[] { Musique.intro, Musique.loop, Musique.loop2, Musique.Jackson }, s => Assert.Equal(0.5f, s.volume));
		Assert.All(new[] { "Gloo", "ennemi", "mine" }, nom => Assert.Equal(0.2f, Objet(nom).GetComponent<AudioSource>().volume));
	}
}
