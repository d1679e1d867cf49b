public class GlooTests : Niveau
{
	[Fact]
	public void Marche_a_gauche_puis_court_a_droite()
	{
		Jeu.Jouer(30, KeyCode.LeftArrow);
		Assert.Equal(-2.5f, Gloo.transform.position.x, 3);
		Assert.Equal(5, Anim("glooMarche").GetFloat("speed"));
		Assert.Equal(270, Objet("glooMarche").transform.eulerAngles.y, 3);
		Jeu.Jouer(30, KeyCode.D, KeyCode.LeftShift);
		Assert.Equal(7.5f, Gloo.transform.position.x, 3);
		Assert.Equal(20, Anim("glooMarche").GetFloat("speed"));
		Assert.Equal(90, Objet("glooMarche").transform.eulerAngles.y, 3);
		Assert.Equal(14.631f, Gloo.transform.position.z);
	}
}
