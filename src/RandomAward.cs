/// <summary>
/// Pairs an award type with the amount to grant.
/// </summary>
public class RandomAward
{
    public E_AwardType awardType;
    public int Number;
}
