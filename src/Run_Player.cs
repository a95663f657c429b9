using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The runner: picks up gold and power-ups, times each power-up, and crashes into obstacles.
/// </summary>
public class Run_Player : MonoBehaviour
{
    public class PropActivate
    {
        public Run_PropsType propsType;
        public float getTime;
        public float effectTime;
    }

    public GameObject playerUIModel;
    public event Action<PropActivate> onPropActivateAdd;
    public event Action<PropActivate> onPropActivateRemove;
    List<PropActivate> propActivates = new List<PropActivate>();

    void Update()
    {
        foreach (PropActivate propActivate in propActivates.FindAll(p => Time.time - p.getTime >= p.effectTime))
        {
            propActivates.Remove(propActivate);
            if (onPropActivateRemove != null)
                onPropActivateRemove(propActivate);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Run_Props props = other.GetComponent<Run_Props>();
        Run_GameManger gameManger = Run_GameManger.instance;
        if (props == null || gameManger.getGameStatus != Run_GameManger.GameStatus.StartGame)
            return;
        if (props.propsType == Run_PropsType.Gold)
        {
            gameManger.getGamingData.gold++;
        }
        else if (props.propsType == Run_PropsType.Null)
        {
            gameManger.GameOver();
        }
        else
        {
            // The same power-up again restarts its time.
            PropActivate propActivate = propActivates.Find(p => p.propsType == props.propsType);
            if (propActivate != null)
            {
                propActivate.getTime = Time.time;
                return;
            }
            propActivate = new PropActivate { propsType = props.propsType, getTime = Time.time, effectTime = props.effectTime };
            propActivates.Add(propActivate);
            if (onPropActivateAdd != null)
                onPropActivateAdd(propActivate);
        }
    }
}
