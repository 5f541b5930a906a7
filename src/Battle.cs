/// <summary>
/// Holds the player ship count and the small and large enemy counts for one battle.
/// </summary>
public class Battle
{
	public int numberOfPlayerships;
	public int numberOfSmallEnemies;
	public int numberOfLargeEnemies;
	
	public Battle ()
	{
	}
}
