using UnityEngine;

/// <summary>
/// Pans the main camera along x by the tilt, or by the stick when the stored control is the
/// joystick (SniperCtr odd), scaled by the stored sensitivity, within mMovementAllowedInDirectionX
/// either side. Disabled while the scene is paused.
/// </summary>
public class AccelerometerPanning : MonoBehaviour {

	public static AccelerometerPanning mInstance = null;

	public float mMovementAllowedInDirectionX = 5.0f;
	public float mPanningSpeed = 10.0f;
	private bool mIsPanning = false;

	void Awake(){
		mInstance = this;
	}

	void Update(){
		if(!mIsPanning) return;
		float input = PlayerPrefs.GetInt("SniperCtr") % 2 != 0 ? Input.GetAxis("Horizontal") : Input.acceleration.x;
		Transform cameraTransform = Camera.main.transform;
		Vector3 position = cameraTransform.position;
		position.x = Mathf.Clamp(position.x + input * GameDataManager._instances.GetAccelerationBar() * mPanningSpeed * Time.deltaTime,
		                         -mMovementAllowedInDirectionX, mMovementAllowedInDirectionX);
		cameraTransform.position = position;
	}

	public void startPanning(){
		mIsPanning = true;
	}

	public void pausePanning(){
		mIsPanning = false;
	}
}
