static class MissionScene
{
	public static void Build(int mission) { }
}
