static class MainmenuScene
{
	public static void Build() { }
}
