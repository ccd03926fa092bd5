using UnityEngine;
using EVP;

/// <summary>
/// Holds the vehicle list, the active vehicle index, the camera target and the button-driven input
/// flags.
/// </summary>
public class VManager : MonoBehaviour
{
	private VehicleCameraController _camera;

	// the camera mode set in the scene, restored for vehicles other than 9 and 10
	private VehicleCameraController.Mode _cameraMode;

	private VehicleStandardInput _input;

	private VehicleAudio _audioVehicle;

	public VehicleAudio[] Audios;

	//it is public to assign vehicles from editor
	public GameObject[] Vehicles;
	// it keeps track of active/player vehicle;
	public int Index;

	//Vehicles Input setter Bool

	public bool Forward;

	public bool Back;

	public bool TurnLeft;

	public bool TurnRight;

	public bool Brake;

	public bool HandBrake;

	// Use this for initialization

	void OnEnable()
	{
		// Invoke runs on scaled time, so while timeScale is 0 the re-enable waits until play
		// resumes.
		Camera.main.GetComponent<VehicleCameraController>().enabled = false;
		Invoke("ReEnableCam", .1f);
		// SetCameraTarget relies on _camera being assigned here.
		_camera = Camera.main.GetComponent<VehicleCameraController>();
		_cameraMode = _camera.mode;
		
	}


	/// <summary>
	/// One volume drives idle, throttle boost and max engine volume on every listed VehicleAudio.
	/// </summary>
	public void SoundValueChange(float _volume)
	{
		foreach (var _audio in Audios)
		{
			_audio.engine.idleVolume = _volume;
			_audio.engine.throttleVolumeBoost = _volume;
			_audio.engine.maxVolume = _volume;
		}
	}

	void ReEnableCam()
	{
		Camera.main.GetComponent<VehicleCameraController>().enabled = true;
	}

	/// <summary>
	/// Indexes 9 and 10 get no GUIStandardInput and use a fixed camera.
	/// </summary>
	public GameObject SetActiveVehicleByIndex(int _index)
	{
		//setting active vehicle
		Index = _index;
		//enabling vehicle game object

		Vehicles[_index].SetActive(true);

		//input controller 
		SetGUIStandardInputActive(Index);

		// setting camera
		SetCameraTarget();

		return Vehicles[_index];
	}

	//used in reset to prevent high mass settings
	public void DeActiveVehicleByIndex(int _index)
	{
		// Only hides the vehicle; the input flags and the camera target stay as they were.
		Vehicles[_index].SetActive(false);
	}

	//stand alone input controller for mobile 
	void SetGUIStandardInputActive(int _index)
	{
		//Don't make visible for Motorcycle and Quad type vehicle
		if (_index != 9 && _index != 10)
		{
			Vehicles[_index].GetComponent<GUIStandardInput>().enabled = true;
		}
	}

	//Sets camera Target
	void SetCameraTarget()
	{
		_camera.target = Vehicles[Index].transform;

		// Child 0 of each vehicle anchors the fixed camera, so every vehicle needs one.
		_camera.targetFixedPosition = Vehicles[Index].transform.GetChild(0);
		
		// set camera as fixed for trike, bike, quad  type vehicles
		if (Index == 9 || Index == 10)
		{
			_camera.mode = VehicleCameraController.Mode.Fixed;
		}
		else
		{
			_camera.mode = _cameraMode;
		}
	}

	//Input Settings that sets Bool value to 
	//True for Button Press and False for Release


	public void OnPressForward()
	{
		Forward = true;
	}

	public void OnPressBack()
	{
		Back = true;
	}

	public void OnPressLeft()
	{
		TurnLeft = true;
	}

	public void OnPressRigt()
	{
		TurnRight = true;
	}

	public void OnReleaseRight()
	{
		TurnRight = false;
	}

	public void OnReleaseLeft()
	{
		TurnLeft = false;
	}

	public void OnReleaseForward()
	{
		Forward = false;
	}

	public void OnReleaseBack()
	{
		Back = false;
	}

	public void OnPressBrake()
	{
		Brake = true;
	}

	public void OnReleaseBrake()
	{
		Brake = false;
	}

}
