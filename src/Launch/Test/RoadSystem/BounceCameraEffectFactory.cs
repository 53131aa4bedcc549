/*
 * Declares BounceCameraEffectFactory as DefaultDataSerializableFactory for BounceCameraEffectData,
 * adding no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class BounceCameraEffectFactory : DefaultDataSerializableFactory<BounceCameraEffectData> { }
