/*
 * Declares ObstacleMoreDataFactory as DefaultDataSerializableFactory for ObstacleMoreData, adding
 * no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class ObstacleMoreDataFactory : DefaultDataSerializableFactory<ObstacleMoreData>
{

}
