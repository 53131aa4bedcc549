/*
 * Holds ten float settings: near, far, in, out and restore speeds and accelerations, and up and
 * down delays. Serialize stores each under a key equal to its field name. The System.Serializable
 * attribute also lets .NET and Unity serializers handle it.
 */
using System;

[Serializable]
public class BounceCameraEffectData : IDataSerializable {
    [DataSerializable]
    public float near;
    [DataSerializable]
    public float far;
    [DataSerializable]
    public float inSpeed;
    [DataSerializable]
    public float inAccelerate;
    [DataSerializable]
    public float outSpeed;
    [DataSerializable]
    public float outAccelerate;
    [DataSerializable]
    public float restoreSpeed;
    [DataSerializable]
    public float restoreAccelerate;
    [DataSerializable]
    public float upDelay;
    [DataSerializable]
    public float downDelay;

    /// <summary>
    /// Keys are string literals, so renaming a field leaves its stored key unchanged; calls follow
    /// declaration order.
    /// </summary>
    public void Serialize(DataSerializer dataSerializer)
    {
        dataSerializer.Serialize("near", ref this.near);
        dataSerializer.Serialize("far", ref this.far);
        dataSerializer.Serialize("inSpeed", ref this.inSpeed);
        dataSerializer.Serialize("inAccelerate", ref this.inAccelerate);
        dataSerializer.Serialize("outSpeed", ref this.outSpeed);
        dataSerializer.Serialize("outAccelerate", ref this.outAccelerate);
        dataSerializer.Serialize("restoreSpeed", ref this.restoreSpeed);
        dataSerializer.Serialize("restoreAccelerate", ref this.restoreAccelerate);
        dataSerializer.Serialize("upDelay", ref this.upDelay);
        dataSerializer.Serialize("downDelay", ref this.downDelay);
    }
}
