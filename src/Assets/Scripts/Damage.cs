/// <summary>
/// Names the three damage categories a hit can be tagged with.
/// </summary>
public enum DamageType { Normal, AntiShield, ArmourPiercing }
