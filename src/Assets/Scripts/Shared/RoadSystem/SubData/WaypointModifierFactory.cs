/*
 * Maps WaypointModifierType values to new modifier instances for the data serializer through one
 * static instance. It reads a modifier's type back as an int and lists display names per type.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaypointModifierFactory : IDataSerializableFactory
{
    public static WaypointModifierFactory Instance
    {
        get { return factory; }
    }

    static WaypointModifierFactory factory = new WaypointModifierFactory();
    public WaypointModifier GetGenerator(WaypointModifierType type)
    {
        switch (type)
        {
            case WaypointModifierType.CaveLighting:  return new WaypointModifierCaveLighting();

        }
        // Any type other than CaveLighting, None included, yields a base modifier typed None.
        return new WaypointModifier(WaypointModifierType.None);
    }

    public int GetSerializableType(IDataSerializable data)
    {
        // A non-WaypointModifier argument makes the as-cast null, and reading .type then throws
        // NullReferenceException.
        return (int)(data as WaypointModifier).type;
    }

    public IDataSerializable GetInstance(int type)
    {
        return GetGenerator((WaypointModifierType)type);
    }

    public Dictionary<int, string> GetTypes()
    {
        Dictionary<int, string> types = new Dictionary<int, string>();

        types[(int)WaypointModifierType.None] = "无";
        types[(int)WaypointModifierType.CaveLighting] = "CaveLightning";

        return types;
    }
}
