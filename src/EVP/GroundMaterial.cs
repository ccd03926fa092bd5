namespace EVP
{
	using UnityEngine;

	/// <summary>
	/// Ground Material Info.
	/// Defines the behaviour of the vehicle tires depending of the surface physic material.
	/// This class is the last resource for custom properties/behaviours. 
	/// </summary>
	[System.Serializable]
	public class GroundMaterial
	{
		public PhysicMaterial physicMaterial;	// Material info is only valid for this PhysicMaterial.
		public TireMarksRenderer marksRenderer;
		public TireParticleEmitter particleEmitter;

		public SurfaceType surfaceType;
		public float grip = 1f;
		public float drag = 0.1f;

		public enum SurfaceType
		{
			Hard,
			Soft
		}
	}
}
