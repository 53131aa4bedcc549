/*
 * Declares ObstacleMultiAnimTriggerDataFactory as DefaultDataSerializableFactory for
 * ObstacleMultiAnimTriggerData, adding no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class ObstacleMultiAnimTriggerDataFactory : DefaultDataSerializableFactory<ObstacleMultiAnimTriggerData> { }
