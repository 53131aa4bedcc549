/*
 * Declares BossWeakFactory as DefaultDataSerializableFactory for BossWeakData, adding no members.
 */
using UnityEngine;
using Axis.Debugging;
using Howin;

public class BossWeakFactory : DefaultDataSerializableFactory<BossWeakData> { }
