/*
 * Declares PickupSpawnGroupFactory as DefaultDataSerializableFactory for PickupSpawnGroupData,
 * adding no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class PickupSpawnGroupFactory : DefaultDataSerializableFactory<PickupSpawnGroupData> { }
