/*
 * Declares TrapControlFactory as DefaultDataSerializableFactory for TrapControlData, adding no
 * members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class TrapControlFactory : DefaultDataSerializableFactory<TrapControlData> { }
