/*
 * Declares ObstacleContainerFieldInfoFactory as DefaultDataSerializableFactory for
 * ObstacleContainerFieldInfoData, adding no members.
 */
using Axis.Debugging;
using Howin;
using UnityEngine;

public class ObstacleContainerFieldInfoFactory : DefaultDataSerializableFactory<ObstacleContainerFieldInfoData>
{
}
