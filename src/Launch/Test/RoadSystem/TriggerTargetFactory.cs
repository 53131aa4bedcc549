/*
 * Declares TriggerTargetFactory as DefaultDataSerializableFactory for TriggerTargetData, adding no
 * members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class TriggerTargetFactory : DefaultDataSerializableFactory<TriggerTargetData>
{

}
