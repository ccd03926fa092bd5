/*
 * A roof slab entering the trigger activates First and hides both the slab and this object, then
 * completes a task if First and Second are both active.
 */
using UnityEngine;

public class RoofDropScript : MonoBehaviour
{
	public GameObject First;

	public GameObject Second;

	public UIManager UManager;

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Roof Slab")
		{
			First.SetActive(true);
			gameObject.SetActive(false);
			other.gameObject.SetActive(false);
			if (First.activeSelf && Second.activeSelf)
			{
				UManager.TaskCompleted();
			}
		}
	}
}
