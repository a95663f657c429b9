using UnityEngine;

/// <summary>
/// Pickup kinds; order fixes the numeric values, so append new ones.
/// </summary>
public enum Run_PropsType
{
    Gold,//金币
    Magnet,//磁铁
    Superman,//超人
    JetCans,//喷气罐
    SpeedX2,//速度*2
    ScoreX2,//分数*2
    SpeedSlow,//速度减慢
    OperationReversed,//操作改变
    Null//not a prop: an obstacle on the track

}
