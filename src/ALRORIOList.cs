using System.Collections.Generic;

/// <summary>
/// Keeps every live instance in Instances: joined in Awake, left when destroyed.
/// </summary>
public class ALRORIOList<T> : ALRORIO where T : ALRORIOList<T>
{
    public static readonly List<T> Instances = new List<T>();

    protected override void Awake()
    {
        base.Awake();
        Instances.Add((T)this);
    }

    protected virtual void OnDestroy()
    {
        Instances.Remove((T)this);
    }
}
