/*
 * Declares PushPointFactory as DefaultDataSerializableFactory for PushPointData, adding no
 * members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class PushPointFactory : DefaultDataSerializableFactory<PushPointData>
{

}
