using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the track's props: the power-ups and the obstacle.
/// </summary>
public class Run_GameObjectManger : MonoBehaviour
{
    public List<Run_Props> props = new List<Run_Props>();

    public List<Run_Props> getProps { get { return props; } }
}
