/// <summary>
/// The rocket guard of the RPG shield stone (Effect23, prefab Guard/Guard_RPG): a Guard whose every
/// volley fires FireNumber rockets, one at each of the FireNumber nearest enemies in range.
/// </summary>
public class Guard_RPG : Guard
{
    public int FireNumber = 1;

    protected override int ShotNumber
    {
        get { return FireNumber; }
    }
}
