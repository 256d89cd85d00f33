using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///   A class to hold coroutines which can be completely turned off.
///   It returns a monobehavior which can run coroutines; when it's
///   Destroyed, the coroutine should also end.
/// </summary>
public class BCManager : MonoBehaviour
{
    public static BCManager I;
    public static GameObject ThisGo { get; private set; }

    public static List<BC> Running { get; set; }

    void Awake()
    {
        if (I != null)
        {
            Destroy(gameObject);
            return;
        }

        I = this;
        ThisGo = gameObject;
        DontDestroyOnLoad(this);

        Running = new List<BC>();
    }

    /// <summary>
    /// The caller's handle is replaced through ref; any coroutine still running on the old handle
    /// is stopped first.
    /// </summary>
    public static void Begin(ref BC bc, IEnumerator f, MonoBehaviour source, string name = "??")
    {
        if (BcIsRunning(bc)) bc.Stop();

        bc = new BC();
        bc.IE = f;

        StartBc(bc);
    }

    /// <summary>
    /// A running previous handle is stopped without the completed flag, so its OnFail fires before
    /// the new coroutine starts.
    /// </summary>
    public static void Begin(ref BCAdvanced bca, IEnumerator f, MonoBehaviour source, Action onComplete = null,
        Action onFail = null, string name = "??")
    {
        if (BcIsRunning(bca)) bca.Stop();

        bca = new BCAdvanced();
        bca.IE = f;
        bca.OnComplete = onComplete;
        bca.OnFail = onFail;

        StartBc(bca);
    }

    static void StartBc(BC bc)
    {
        CreateAndStartBCMB(bc);
    }

    static void CreateAndStartBCMB(BC bc)
    {
        // A pooled host is re-enabled before reuse. Without one, a new host component is added to
        // the manager's GameObject.
        bc.Bcmb = PoolerComponent<BCMB>.Get();

        if (bc.Bcmb == null)
        {
            bc.Bcmb = ThisGo.AddComponent<BCMB>();
        }
        else
        {
            bc.Bcmb.enabled = true;
        }

        // The wrapper runs the user's enumerator and then calls Stop(true), so completion returns
        // the host to the pool.
        bc.Bcmb.StartCoroutine(bc.CR_YieldCoroutine(bc.Bcmb, bc.IE));
    }

    //Quick access to the CrMB, for the BC to continue its IE
    public static void Continue(BC bc)
    {
        // Runs the same IE on a fresh host. The enumerator keeps its state, so execution resumes
        // after the last yield.
        CreateAndStartBCMB(bc);
    }

    public static bool BcIsRunning(BC bc)
    {
        return bc != null && bc.IsRunning;
    }
}
/// <summary>
/// A place holder to hold the coroutine instead of the monobehavior;
/// so that it can be destroyed and the Monobehavior will also stop.
/// </summary>
public class BCMB : MonoBehaviour
{  
}

/// <summary>
///   A simple class to hold on to a "BaseCoroutine" instance.
/// </summary>
public class BC
{
    static GameObject _go;

    public string Name { get; set; }

    public IEnumerator IE { get; set; }

    public BCMB Bcmb { get; set; }

    //is this coroutine running?
    public bool IsRunning
    {
        // Running means a host is attached. A paused BC keeps IE but has no host; a stopped BC has
        // neither.
        get { return Bcmb != null; }
    }

    //this can now be the only owner for the OCIE, and when this Monobehavior is destroyed,
    //  the coroutine (and any while loops in it) will also be destroyed
    public IEnumerator CR_YieldCoroutine(BCMB bcmb, IEnumerator f)
    {
        // Yielding on the nested coroutine lets the cleanup line run only after the inner
        // enumerator finishes.
        yield return bcmb.StartCoroutine(f);   //maintain full handle control, since we're not using a Monobehavior directly
        Stop(true);                             //when fully done, do cleanup;
    }

    public void Pause()
    {
        if (IE == null || Bcmb == null)
            throw new Exception(
                "BC never started but you are trying to pause! This message can occur if you've manually adjusted the run settings of the coroutine.");
        // Stops every coroutine on the host and pools it, but keeps IE so Resume can continue it.
        PoolBcmb();
    }

    public void Resume()
    {
        // Resume is allowed only when paused: IE is still set and no host is attached.
        if (IE == null || IsRunning)
            throw new Exception(
                "BC either not created, or not paused! This message can occur if you've manually adjusted the run settings of the coroutine.");
        BCManager.Continue(this);
    }

    public virtual void Stop(bool completed = false)
    {
        PoolBcmb();
        // Clearing IE makes a later Resume throw instead of restarting a finished or stopped
        // routine.
        IE = null;
        BCManager.Running.Remove(this);
    }

    protected void PoolBcmb()
    {
        if (IsRunning)
        {
            Bcmb.StopAllCoroutines();

            PoolerComponent<BCMB>.Pool(Bcmb);
            Bcmb = null;
        }
    }

    #region HELPER METHODS

    #region COROUTINE HELPERS

    public delegate bool Predicate();
    
    /// <summary>
    /// A helper coroutine for preforming an action over a period of time
    /// </summary>
    public static IEnumerator CR_DoWhileCond<T>(Action action, Predicate cond)where T:YieldInstruction, new()
    {
        while (cond())
        {
            action();
            yield return new T();
        }
    }

    #endregion
    #endregion
}

/// <summary>
///   A simple class to hold on to a "BaseCoroutine" instance.
/// </summary>
public class BCAdvanced : BC
{
    public Action OnComplete { get; set; }
    public Action OnFail { get; set; }

    //override stop to notify
    public override void Stop(bool completed = false)
    {
        // The base stop runs first, so callbacks see IsRunning false and may safely Begin a new
        // coroutine on the same handle.
        base.Stop(completed);
        if (completed)
        {
            if (OnComplete != null) OnComplete();
        }
        else
        {
            if (OnFail != null) OnFail();
        }
    }
}
