/*
 * Declares StoryControlFactory as DefaultDataSerializableFactory for StoryControlData, adding no
 * members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class StoryControlFactory : DefaultDataSerializableFactory<StoryControlData> { }
