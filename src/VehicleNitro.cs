/*
 * Boosts the attached rigidbody forward along its own axis only while its speed is under
 * maxVelocity. In Impulse mode, Update applies one velocity change per key press. In Acceleration
 * mode, FixedUpdate applies a mass-independent acceleration on each physics step while the key is
 * held.
 */
using EVP;
using UnityEngine;

public class VehicleNitro : MonoBehaviour
{
	public enum Mode { Acceleration, Impulse }
	public Mode mode;

	private Rigidbody m_rigidbody;
	public float value = 10f;
	public float maxVelocity = 50f;
	public KeyCode key = KeyCode.N;

	#region MonoBehaviour
	//----------------------------------------------------------------------------------------------

	void OnEnable()
	{
		m_rigidbody = GetComponent<Rigidbody>();
	}

	void Update()
	{
		if (mode == Mode.Impulse && Input.GetKeyDown(key))
		{
			if (m_rigidbody.velocity.magnitude < maxVelocity)
			{
				m_rigidbody.AddRelativeForce(Vector3.forward * value, ForceMode.VelocityChange);
			}
		}
	}

	void FixedUpdate()
	{
		if (mode == Mode.Acceleration && Input.GetKey(key))
		{
			if (m_rigidbody.velocity.magnitude < maxVelocity)
			{
				m_rigidbody.AddRelativeForce(Vector3.forward * value, ForceMode.Acceleration);
			}
		}
	}
	//----------------------------------------------------------------------------------------------
	#endregion

}
