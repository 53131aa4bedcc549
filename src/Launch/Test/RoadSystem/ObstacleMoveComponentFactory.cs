/*
 * Declares ObstacleMoveComponentFactory as DefaultDataSerializableFactory for
 * ObstacleMoveComponentData, adding no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class ObstacleMoveComponentFactory : DefaultDataSerializableFactory<ObstacleMoveComponentData> { }
