/*
 * Finds the entry configured for a given physic material with a linear scan, returning the first
 * match or null if none matches.
 */
namespace EVP
{
	using UnityEngine;

	public class GroundMaterialManager : MonoBehaviour
	{
		public GroundMaterial[] groundMaterials = new GroundMaterial[0];

		public GroundMaterial GetGroundMaterial(PhysicMaterial physicMaterial)
		{
			for (int i = 0, length = groundMaterials.Length; i < length; i++)
			{
				if (groundMaterials[i].physicMaterial == physicMaterial)
				{
					return groundMaterials[i];
				}
			}
			return null;
		}
	}
}
