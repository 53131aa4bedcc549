/*
 * Declares SwicthRoadModeFactory as DefaultDataSerializableFactory for SwitchRoadModeData, adding
 * no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class SwicthRoadModeFactory : DefaultDataSerializableFactory<SwitchRoadModeData> { }
