using System;
using System.Threading;

// Some C# voodoo that allows you to use a "using" block to lock an object.
// Besides neatly scoping the lock, it also handles recovery when an exception is thrown (unlocking the object).
public struct TimedLock : IDisposable
{
    /// <summary>
    /// Waits up to ten seconds for the lock.
    /// </summary>
    public static TimedLock Lock(object o)
    {
        return Lock(o, TimeSpan.FromSeconds(10));
    }

    public static TimedLock Lock(object o, TimeSpan timeout)
    {

        // Throws LockTimeoutException if the lock is not taken in time, so no instance is returned
        // that could exit a lock that is not held.
        TimedLock tl = new TimedLock(o);
        if (!Monitor.TryEnter(o, timeout))
            throw new LockTimeoutException();
        return tl;
    }

    private object target;
    private TimedLock(object o)
    {
        target = o;
    }

    /// <summary>
    /// Must be called only once on the thread that took the lock; a second call or a default
    /// instance makes Monitor.Exit throw.
    /// </summary>
    public void Dispose()
    {
        Monitor.Exit(target);
    }
}

public class LockTimeoutException : Exception
{
    public LockTimeoutException() : base("Timeout waiting for lock")
    {

    }
}
