// Stand-in for MasterAudio (Dark Tonic's audio manager asset), not the asset itself: custom
// events are kept by name, in order, for the host to read, and logged. No sound plays. See README.md.
using System.Collections.Generic;
using UnityEngine;

public class MasterAudio : MonoBehaviour
{
    public static readonly List<string> FiredEvents = new List<string>();

    public static void FireCustomEvent(string customEventName, Vector3 originPoint)
    {
        FiredEvents.Add(customEventName);
        Debug.Log("MasterAudio event: " + customEventName);
    }
}
