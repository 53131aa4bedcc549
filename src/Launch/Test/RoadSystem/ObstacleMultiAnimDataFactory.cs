/*
 * Declares ObstacleMultiAnimDataFactory as DefaultDataSerializableFactory for
 * ObstacleMultiAnimData, adding no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class ObstacleMultiAnimDataFactory : DefaultDataSerializableFactory<ObstacleMultiAnimData> { }
