/*
 * Declares TrainModeTriggerFactory as DefaultDataSerializableFactory for TrainModeTriggerData,
 * adding no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class TrainModeTriggerFactory : DefaultDataSerializableFactory<TrainModeTriggerData>
{

}
