/*
 * Declares BuffPropInfoFactory as DefaultDataSerializableFactory for BuffPropInfoData, adding no
 * members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class BuffPropInfoFactory : DefaultDataSerializableFactory<BuffPropInfoData> { }
