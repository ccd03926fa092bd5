// Stand-in for the EVP vehicle-physics package: its components with the members the game's scripts
// set. Vehicle physics is not rebuilt: the controller holds its inputs, the camera its target and mode,
// and the audio its engine volumes.
namespace EVP
{
	using UnityEngine;

	public class VehicleController : MonoBehaviour
	{
		public float throttleInput;
		public float brakeInput;
		public float steerInput;
		public float handbrakeInput;
	}

	public class VehicleCameraController : MonoBehaviour
	{
		public enum Mode { Follow, Fixed }

		public Mode mode;
		public Transform target;
		public Transform targetFixedPosition;
	}

	public class VehicleAudio : MonoBehaviour
	{
		[System.Serializable]
		public class Engine
		{
			public float idleVolume;
			public float throttleVolumeBoost;
			public float maxVolume;
		}

		public Engine engine = new Engine();
	}

	public class VehicleStandardInput : MonoBehaviour { }

	public class TireMarksRenderer : MonoBehaviour { }

	public class TireParticleEmitter : MonoBehaviour { }
}
