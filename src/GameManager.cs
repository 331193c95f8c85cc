/*
 * Holds game-wide state in one lazily created object. The private constructor forces callers to
 * use Instance, which creates the object on first access. Scripts then read and write its public
 * fields directly as shared flags and counters.
 */
using UnityEngine;

public class GameManager
{
	private static GameManager instance;

    /// <summary>
    /// Each new instance starts here at 3; nothing in this class saves values between runs.
    /// </summary>
    public int CurrentLevel = 3;
    public string GameStatus;
	public float CurrentTime;
	public int CurrentSpeed;
    public int Objectives;
    public bool reward;
    public bool nextMsg;
    public bool LevelUpdated;
    public bool isFirstTime;
    public bool showAd;
    public bool ShowInstruction;
    public bool Exc_Body, Exc_Elbow, Exc_Arm, Exc_Hands, Exc_Camera, inHand, ObjectFall, Exc_Down, At_location;
    public bool Truck_Door, Truck_Trailer;
    public bool AtDrop, DoorDown, textureMove;

	private GameManager()
	{
	}


	public static GameManager Instance
	{
		get 
		{
			if(instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}


}
