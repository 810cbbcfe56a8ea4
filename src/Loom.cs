/*
 * Hands work to pool threads and runs callbacks on Unity's main thread. Queue methods put actions
 * into the lock-free queues of Current, whichever instance they are called on. Update runs every
 * queued action and each delayed item whose time or frame has come, and keeps the rest.
 * Initialize, or a Loom already in a scene, must set Current before anything is queued.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Threading;

public class Loom : MonoBehaviour
{
    public static int sMaxThreads = 8;
    const string TAG = "Loom";
    static int sNumThreads;

    static Loom sCurrent;
    static bool sInitialized;

    public static void Initialize()
    {
        if (!sInitialized)
        {
            // Outside play mode nothing is created and sInitialized stays false, so a later call
            // can retry.
            if (!Application.isPlaying) return;

            sInitialized = true;
            var go = new GameObject(TAG);
            sCurrent = go.AddComponent<Loom>();
        }
    }

    public static Loom Current
    {
        get { return sCurrent; }
    }

    void Awake()
    {
        sCurrent = this;
        sInitialized = true;
        DontDestroyOnLoad(this);
    }

    private struct DelayedQueueItem
    {
        public bool IsDelayFrame;
        public int Frame;
        public float Time;
        public Action Action;
    }

    readonly ThreadSafeQueue<Action> mActions = new ThreadSafeQueue<Action>(100);
    readonly ThreadSafeQueue<DelayedQueueItem> mDelayed = new ThreadSafeQueue<DelayedQueueItem>(100);
    readonly List<DelayedQueueItem> mDelayTemp = new List<DelayedQueueItem>();
    public void QueueOnMainThread(Action action)
    {
        QueueOnMainThread(action, 0f);
    }

    public void QueueOnMainThread(Action action, float time)
    {
        // Delays up to 0.001 s go straight to the immediate queue.
        if (time > 0.001f)
        {
            Current.mDelayed.EnqueueSafe(new DelayedQueueItem { Time = Time.time + time, Action = action });
        }
        else
        {
            Current.mActions.EnqueueSafe(action);
        }
    }
    /// <summary>
    /// 在主线程中延时执行，按帧
    /// </summary>
    /// <param name="action"></param>
    /// <param name="delayFrame"></param>
    public void QueueOnMainThreadWaitFrame(Action action, int delayFrame)
    {
        if (delayFrame != 0)
        {
            // At frame 100 with delayFrame 2, the item runs in the first Update where frameCount
            // is at least 102.
            Current.mDelayed.EnqueueSafe(new DelayedQueueItem { IsDelayFrame = true, Frame = Time.frameCount + delayFrame, Action = action });
        }
        else
        {
            Current.mActions.EnqueueSafe(action);
        }
    }
    public Thread RunAsync(Action a)
    {
        // Blocks the caller in 1 ms sleeps while sMaxThreads pool actions are running; the
        // returned Thread is always null.
        while (sNumThreads >= sMaxThreads)
        {
            Thread.Sleep(1);
        }
        Interlocked.Increment(ref sNumThreads);
        ThreadPool.QueueUserWorkItem(RunAction, a);

        return null;
    }
    private void RunAction (object action)
    {
        try
        {
            ((Action)action)();
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("RunAction Error:" + e);
        }
        finally
        {
            // Runs even when the action throws, so a failure frees its slot.
            Interlocked.Decrement(ref sNumThreads);
        }
    }

    void OnDisable()
    {
        if (sCurrent == this)
        {
            // sInitialized stays true, so Initialize will not create a replacement after this.
            sCurrent = null;
        }
    }

    void Update()
    {

        // Actions enqueued while draining, even by these actions, also run this frame.
        while (mActions.TryDequeue(out Action action))
        {
            action();
        }

        mDelayTemp.Clear();
        while (mDelayed.TryDequeue(out DelayedQueueItem item))
        {
            if (item.IsDelayFrame)
            {
                if (item.Frame <= Time.frameCount)
                {
                    item.Action();
                }
                else
                {
                    mDelayTemp.Add(item);
                }
            }
            else
            {
                if (item.Time <= Time.time)
                    item.Action();
                else
                {
                    mDelayTemp.Add(item);
                }
            }
        }
        // Not-due items are re-queued only after the drain, so the loop above cannot dequeue them
        // again and spin forever.
        foreach (var item in mDelayTemp)
        {
            mDelayed.Enqueue(item);
        }

    }
}
