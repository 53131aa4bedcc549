/*
 * Declares BrokenLinePointFactory as DefaultDataSerializableFactory for BrokenLinePointData,
 * adding no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class BrokenLinePointFactory : DefaultDataSerializableFactory<BrokenLinePointData>
{

}
