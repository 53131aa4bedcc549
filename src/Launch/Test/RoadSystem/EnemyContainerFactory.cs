/*
 * Declares EnemyContainerFactory as DefaultDataSerializableFactory for EnemyContainerData, adding
 * no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class EnemyContainerFactory : DefaultDataSerializableFactory<EnemyContainerData> { }
