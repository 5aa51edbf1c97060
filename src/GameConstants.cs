/// <summary>
/// Static fields shared across scenes, holding two game-wide flags and an environment number
/// starting at 1.
/// </summary>
public static class GameConstants 
{
	public static bool animalPicked=false;
	
	public static bool soomlaInit=false;

	public static int enviormentNo=1;
}
