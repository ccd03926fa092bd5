/*
 * Adds an instant, mass-independent velocity change of velocity units along the normalized
 * direction to the attached rigidbody on each press of key.
 */
namespace EVP
{
	using UnityEngine;

	[RequireComponent(typeof(Rigidbody))]
	public class RigidbodyImpulse : MonoBehaviour
	{
		private Rigidbody m_rigidbody;
		public float velocity = 6f;
		public Vector3 direction = Vector3.up;
		public KeyCode key = KeyCode.E;

		void OnEnable()
		{
			m_rigidbody = GetComponent<Rigidbody>();
		}

		void Update()
		{
			if (Input.GetKeyDown(key))
			{
				m_rigidbody.AddForce(direction.normalized * velocity, ForceMode.VelocityChange);
			}
		}
	}
}
