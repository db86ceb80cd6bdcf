/// <summary>
/// Three mission kinds with implicit integer values 0, 1 and 2.
/// </summary>
public enum MissionType
{
    SingleRun,
    TotalMeter,
    FishesSingleRun
}
