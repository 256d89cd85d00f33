/// <summary>
/// Keeps the one live instance in I, set in Awake.
/// </summary>
public class ALRORIOSingleton<T> : ALRORIO where T : ALRORIOSingleton<T>
{
    public static T I { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        I = (T)this;
    }
}
