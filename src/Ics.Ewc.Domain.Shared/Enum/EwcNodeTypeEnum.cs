/*
 * Eight kinds of monitored value, matching the threshold groups in EwcClientAlert.
 */
namespace Zalvotia.Ics.Ewc.Enum
{
    /// <summary>
    /// 告警节点类型
    /// </summary>
    public enum EwcNodeTypeEnum
    {
        Pm25,
        Pm10,
        Noise,
        Temperature,
        Humidity,
        WindLevel,
        WindSpeed,
        Tsp
    }
}
