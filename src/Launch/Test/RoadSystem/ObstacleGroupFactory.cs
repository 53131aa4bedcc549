/*
 * Declares ObstacleGroupFactory as DefaultDataSerializableFactory for ObstacleGroupData, adding no
 * members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class ObstacleGroupFactory : DefaultDataSerializableFactory<ObstacleGroupData>
{

}
