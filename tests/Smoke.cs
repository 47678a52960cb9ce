using Xunit;

public class Smoke
{
	[Fact]
	public void MenuLoads ()
	{
		Scenes.Start ();
		Assert.NotNull (UnityEngine.GameObject.Find ("MainMenu"));
	}
}
