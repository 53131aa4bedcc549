/*
 * Declares ProtectedNpcControlFactory as DefaultDataSerializableFactory for
 * ProtectedNpcControlData, adding no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class ProtectedNpcControlFactory : DefaultDataSerializableFactory<ProtectedNpcControlData> { }
