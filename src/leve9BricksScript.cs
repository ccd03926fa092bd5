/*
 * Any bricks bundle entering the trigger is hidden and BrickGroup is shown.
 */
using UnityEngine;

public class leve9BricksScript : MonoBehaviour
{
	public GameObject BrickGroup;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "BricksBundle")
		{
			BrickGroup.SetActive(true);
			other.gameObject.SetActive(false);
		}
	}
}
