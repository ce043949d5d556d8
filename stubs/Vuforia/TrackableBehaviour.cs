// Stand-in for the Vuforia tracker (TrackableBehaviour, ITrackableEventHandler and the behaviours the scripts
// derive from): no camera; the host reports a target's status with SetStatus.
using System.Collections.Generic;
using UnityEngine;

public interface ITrackableEventHandler
{
	void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public interface ImageTarget
{
}

public class TrackableBehaviour : MonoBehaviour
{
	public enum Status { NOT_FOUND, UNKNOWN, UNDEFINED, DETECTED, TRACKED, EXTENDED_TRACKED }

	readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
	Status status = Status.UNKNOWN;

	public string TrackableName { get; set; }

	public void RegisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler)
	{
		handlers.Add(trackableEventHandler);
	}

	// What the camera sees of this target: each registered handler hears of a change.
	public void SetStatus(Status newStatus)
	{
		Status previous = status;
		if (previous == newStatus) return;
		status = newStatus;
		foreach (ITrackableEventHandler handler in handlers.ToArray())
			handler.OnTrackableStateChanged(previous, newStatus);
	}
}

public class ImageTargetAbstractBehaviour : TrackableBehaviour
{
}

public class CylinderTargetAbstractBehaviour : TrackableBehaviour
{
}

public class DataSetLoadAbstractBehaviour : MonoBehaviour
{
}

public class CloudRecoAbstractBehaviour : MonoBehaviour
{
}

public class TurnOffBehaviour : MonoBehaviour
{
}
