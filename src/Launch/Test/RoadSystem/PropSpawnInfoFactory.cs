/*
 * Declares PropSpawnInfoFactory as DefaultDataSerializableFactory for PropSpawnInfoData, adding no
 * members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class PropSpawnInfoFactory : DefaultDataSerializableFactory<PropSpawnInfoData> { }
