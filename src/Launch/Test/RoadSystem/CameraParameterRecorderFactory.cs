/*
 * Declares CameraParameterRecorderFactory as DefaultDataSerializableFactory for
 * CameraParameterRecorderData, adding no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class CameraParameterRecorderFactory : DefaultDataSerializableFactory<CameraParameterRecorderData> { }
