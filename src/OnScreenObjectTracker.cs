/*
 * Each target given to createTrackerFor gets a GUIText child of this object, kept in a dictionary
 * keyed by that target. Every Update reads the target's viewport position and shows its marker
 * only while the target is past the left or right edge and hideAllTrackers is not in force. A
 * target that is only above or below the screen therefore shows no marker.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A marker at the screen edge for each tracked animal that is off screen, pointing the way to it.
/// </summary>
public class OnScreenObjectTracker : MonoBehaviour {

	public static OnScreenObjectTracker mInstance = null;
	public static OnScreenObjectTracker Instance {
		get { return mInstance; }
	}

	private Dictionary<GameObject, GUIText> mTrackers = new Dictionary<GameObject, GUIText>();
	private bool mTrackersHidden = false;

	void Awake(){
		mInstance = this;
	}

	void Update(){
		foreach(KeyValuePair<GameObject, GUIText> tracker in mTrackers){
			Vector3 viewport = Camera.main.WorldToViewportPoint(tracker.Key.transform.position);
			bool onLeft = viewport.x < 0.0f;
			tracker.Value.gameObject.SetActive(!mTrackersHidden && (onLeft || viewport.x > 1.0f));
			// Height follows the target clamped to the screen, so a target at viewport y 1.4 puts
			// its marker at 1.0.
			tracker.Value.transform.position = new Vector3(onLeft ? 0.02f : 0.98f, Mathf.Clamp01(viewport.y), 0.0f);
			tracker.Value.text = onLeft ? "<" : ">";
		}
	}

	public void createTrackerFor(GameObject target){
		GameObject marker = new GameObject("Tracker");
		marker.transform.parent = transform;
		// Dictionary.Add throws for a target that is already tracked.
		mTrackers.Add(target, marker.AddComponent<GUIText>());
	}

	public void removeTrackerFor(GameObject target){
		GUIText marker;
		if(mTrackers.TryGetValue(target, out marker)){
			Destroy(marker.gameObject);
			mTrackers.Remove(target);
		}
	}

	public void hideAllTrackers(){
		mTrackersHidden = true;
	}

	public void showAllTrackers(){
		mTrackersHidden = false;
	}
}
