/*
 * Switches a tracked target's content on and off as the tracker finds and loses it, locking some
 * targets behind two buyable packages. Start registers this component with the TrackableBehaviour
 * on the same object, which then calls OnTrackableStateChanged; that routes to OnTrackingFound or
 * OnTrackingLost. Both read purchase state from PlayerPrefs and use the object's own name to pick
 * the target's family. They also toggle hints on the ARCamera object and drive purchase, sound or
 * destroy components.
 */
using UnityEngine;

/// <summary>
/// A custom handler that implements the ITrackableEventHandler interface.
/// </summary>
public class DefaultTrackableEventHandler : UnityEngine.MonoBehaviour,
												 ITrackableEventHandler
{
	#region PRIVATE_MEMBER_VARIABLES
 
	/// <summary>
	/// Set in Start; it stays null when the object has no TrackableBehaviour, and then no tracking
	/// callbacks arrive.
	/// </summary>
	private TrackableBehaviour mTrackableBehaviour;

	/// <summary>
	/// Start overwrites this with a scene lookup, replacing any value assigned beforehand.
	/// </summary>
	public GameObject arcamera;

	/// <summary>
	/// PlayerPrefs keys whose stored value marks a package as bought.
	/// </summary>
	private const string PackageOneKey = "sharkyPaket1";
	private const string PackageOneSecret = "<PACKAGE_ONE_UNLOCK_SECRET>";
	private const string PackageTwoKey = "sharkyPaket2";
	private const string PackageTwoSecret = "<PACKAGE_TWO_UNLOCK_SECRET>";
	
	#endregion // PRIVATE_MEMBER_VARIABLES

	#region UNTIY_MONOBEHAVIOUR_METHODS

	void Start()
	{
		arcamera = GameObject.Find("ARCamera");
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if (mTrackableBehaviour) 
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
	}

	#endregion // UNTIY_MONOBEHAVIOUR_METHODS
	
	#region PUBLIC_METHODS

	/// <summary>
	/// Implementation of the ITrackableEventHandler function called when the
	/// tracking state changes.
	/// </summary>
	public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus,
										TrackableBehaviour.Status newStatus)
	{
		// Every other status, including lost or not found, is handled as lost.
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
			newStatus == TrackableBehaviour.Status.TRACKED ||
			newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
		{
			OnTrackingFound();
		}
		else
		{
			OnTrackingLost();
		}
	}
	
	#endregion // PUBLIC_METHODS

	#region PRIVATE_METHODS

	/// <summary>
	/// A package counts as bought only when the string stored under key equals Md5.Md5Sum of the
	/// secret; any other stored value leaves it locked.
	/// </summary>
	private static bool IsPackageBought(string key, string secret)
	{
		return PlayerPrefs.GetString(key).Equals(Md5.Md5Sum(secret));
	}

	private bool IsPackageOneTarget()
	{
		string targetName = gameObject.name;
		return targetName.Equals("Schreien") ||
			targetName.Equals("GeraeuscheEinsTeil1") ||
			targetName.Equals("GeraeuscheEinsTeil2");
	}

	private bool IsPackageTwoTarget()
	{
		string targetName = gameObject.name;
		return targetName.Equals("GeraeuscheZwei") ||
			targetName.Equals("SchildeTruemmern");
	}

	/// <summary>
	/// Looks the purchase screen up on the object named MasterSkript on every call instead of
	/// caching it.
	/// </summary>
	private static KaufePaket FindPurchaseScreen()
	{
		return GameObject.Find("MasterSkript").GetComponent<KaufePaket>();
	}

	private void SetRenderingAndCollision(bool enabled)
	{
		// Passing true also collects components on inactive children, so those are toggled as
		// well.
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

		foreach (Renderer component in rendererComponents)
		{
			component.enabled = enabled;
		}

		foreach (Collider component in colliderComponents)
		{
			component.enabled = enabled;
		}
	}

	private void OnTrackingFound()
	{
		arcamera.GetComponent<GUINoTracking>().GUIshow = false;
		arcamera.GetComponent<GUIInstruktion>().GUIshow = false;

		// Offer the purchase of a package whose target was found but which is still locked
		if (!IsPackageBought(PackageOneKey, PackageOneSecret) && IsPackageOneTarget())
		{
			FindPurchaseScreen().showScreen("1");
		}
		if (!IsPackageBought(PackageTwoKey, PackageTwoSecret) && IsPackageTwoTarget())
		{
			FindPurchaseScreen().showScreen("2");
		}

		// Puzzle belongs to no package, so its content is enabled whether or not anything was
		// bought.
		if (gameObject.name.Equals("Puzzle"))
		{
			SetRenderingAndCollision(true);
			TouchToDestroy touchToDestroy = gameObject.GetComponent<TouchToDestroy>();
			touchToDestroy.startGUI(true, true);
			touchToDestroy.schmettern = true;
		}

		if (IsPackageBought(PackageOneKey, PackageOneSecret) && IsPackageOneTarget())
		{
			SetRenderingAndCollision(true);
			gameObject.GetComponent<GUITon>().startGUI(true, true);
		}

		if (IsPackageBought(PackageTwoKey, PackageTwoSecret) && IsPackageTwoTarget())
		{
			SetRenderingAndCollision(true);
			// Within package two, GeraeuscheZwei uses the sound GUI and SchildeTruemmern the
			// touch-to-destroy game.
			if (gameObject.name.Equals("GeraeuscheZwei"))
			{
				gameObject.GetComponent<GUITon>().startGUI(true, true);
			}
			if (gameObject.name.Equals("SchildeTruemmern"))
			{
				TouchToDestroy touchToDestroy = gameObject.GetComponent<TouchToDestroy>();
				touchToDestroy.startGUI(true, true);
				touchToDestroy.schmettern = true;
			}
		}

		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
	}

	private void OnTrackingLost()
	{
		if (!IsPackageBought(PackageOneKey, PackageOneSecret) && IsPackageOneTarget())
		{
			FindPurchaseScreen().hideScreen();
		}
		if (!IsPackageBought(PackageTwoKey, PackageTwoSecret) && IsPackageTwoTarget())
		{
			FindPurchaseScreen().hideScreen();
		}

		arcamera.GetComponent<GUINoTracking>().GUIshow = true;
		arcamera.GetComponent<GUIInstruktion>().GUIshow = true;

		// Content is disabled for every target on loss, bought or not, Puzzle included.
		SetRenderingAndCollision(false);

		string targetName = gameObject.name;
		// GeraeuscheZwei shares the sound GUI with the package-one targets, so it is stopped in
		// this branch; Schreien also stops accepting touches.
		if (IsPackageOneTarget() || targetName.Equals("GeraeuscheZwei"))
		{
			gameObject.GetComponent<GUITon>().startGUI(false, false);
			if (targetName.Equals("Schreien"))
			{
				gameObject.GetComponent<AnschreienLuB>().canTouch = false;
			}
		}
		else if (targetName.Equals("SchildeTruemmern") || targetName.Equals("Puzzle"))
		{
			// Resets the touch-to-destroy game and clears finishGame, so the next find starts it
			// afresh.
			TouchToDestroy touchToDestroy = gameObject.GetComponent<TouchToDestroy>();
			touchToDestroy.startGUI(false, false);
			touchToDestroy.schmettern = false;
			touchToDestroy.finishGame = false;
		}

		if (arcamera)
		{
			arcamera.GetComponent<GUINoTracking>().activate = true;
		}
	}

	#endregion // PRIVATE_METHODS
}
