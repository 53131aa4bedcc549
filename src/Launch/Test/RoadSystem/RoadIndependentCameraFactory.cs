/*
 * Declares RoadIndependentCameraFactory as DefaultDataSerializableFactory for
 * RoadIndependentCameraData, adding no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class RoadIndependentCameraFactory : DefaultDataSerializableFactory<RoadIndependentCameraData>
{

}
