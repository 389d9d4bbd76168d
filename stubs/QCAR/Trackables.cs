// Stand-in for the AR SDK's trackables: TrackableBehaviour, ITrackableEventHandler and the target
// behaviours. There is no camera image: the host's tracker reports each new status.
using System;
using System.Collections.Generic;
using UnityEngine;

public interface ITrackableEventHandler
{
    void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public abstract class TrackableBehaviour : MonoBehaviour
{
    public enum Status
    {
        UNKNOWN,
        UNDEFINED,
        NOT_FOUND,
        DETECTED,
        TRACKED,
        EXTENDED_TRACKED
    }

    private readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

    private Status status;

    public string TrackableName { get; set; }

    public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
    {
        handlers.Add(handler);
    }

    /// <summary>The tracker's report: each handler, in the order they registered, hears of the change.</summary>
    public void SetStatus(Status newStatus)
    {
        Status previous = status;
        status = newStatus;
        foreach (ITrackableEventHandler handler in handlers.ToArray())
        {
            try
            {
                handler.OnTrackableStateChanged(previous, newStatus);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}

public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour
{
}

public abstract class MarkerAbstractBehaviour : TrackableBehaviour
{
}

public abstract class MultiTargetAbstractBehaviour : TrackableBehaviour
{
}

public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour
{
}

public abstract class WordAbstractBehaviour : TrackableBehaviour
{
}
