/*
 * Declares ObstacleAnimClipFactory as DefaultDataSerializableFactory for ObstacleAnimClipData,
 * adding no members.
 */
using Howin;

public class ObstacleAnimClipFactory : DefaultDataSerializableFactory<ObstacleAnimClipData> { }
