/*
 * Declares BossAttackFactory as DefaultDataSerializableFactory for BossAttackData, adding no
 * members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class BossAttackFactory : DefaultDataSerializableFactory<BossAttackData> { }
