/// <summary>
/// Lists reward kinds; None, value 0, is what an unset field of this type holds.
/// </summary>
public enum RewardType
{
    None,
    Coins,
    Unlock,
    DoubleReward
}
