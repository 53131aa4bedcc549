/*
 * Declares ObstacleComponentFieldInfoFactory as DefaultDataSerializableFactory for
 * ObstacleComponentFieldInfoData, adding no members.
 */
using Axis.Debugging;
using Howin;
using UnityEngine;

public class ObstacleComponentFieldInfoFactory : DefaultDataSerializableFactory<ObstacleComponentFieldInfoData>
{

}
