namespace EVP
{
	using UnityEngine;

	/// <summary>
	/// The on-screen input: each frame hands VManager's button flags to this vehicle's controller.
	/// </summary>
	[RequireComponent(typeof(VehicleController))]
	public class GUIStandardInput : MonoBehaviour
	{
		private VehicleController m_vehicle;
		public VManager Manager;
		public GameObject Arrow;

		void OnEnable()
		{
			m_vehicle = GetComponent<VehicleController>();
		}

		void Update()
		{
			m_vehicle.throttleInput = (Manager.Forward ? 1f : 0f) - (Manager.Back ? 1f : 0f);
			m_vehicle.steerInput = (Manager.TurnRight ? 1f : 0f) - (Manager.TurnLeft ? 1f : 0f);
			m_vehicle.brakeInput = Manager.Brake ? 1f : 0f;
			m_vehicle.handbrakeInput = Manager.HandBrake ? 1f : 0f;
		}
	}
}
