/*
 * Holds the data for one tire mark point: position, normal, tangent, intensity, the left and right
 * extended positions, and an index.
 */
namespace EVP
{
	using UnityEngine;

	public class MarkPoint
	{
		public Vector3 pos = Vector3.zero;
		public Vector3 normal = Vector3.zero;
		public Vector4 tangent = Vector4.zero;
		public float intensity;

		public Vector3 posl = Vector3.zero; // Pos left-extended
		public Vector3 posr = Vector3.zero; // Pos right-extended
		public int lastIndex;
	}
}
