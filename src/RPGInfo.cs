/// <summary>
/// Plain holder of four public float settings, with no behaviour of its own.
/// </summary>
public class RPGInfo{
	public float RPG_StartSpeed;
	public float RPG_EndSpeed;
	public float RPG_AddSpeedTime;
	public float RPG_FloowTime;
	
}
