/*
 * Reveals hidden road patches as they enter this trigger and reports the level complete once the
 * number revealed equals the child count of RoadPatches.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoadNewPatchesScript : MonoBehaviour
{

	private int _count;

	public UIManager Manager;

	public GameObject RoadPatches;
	// Use this for initialization
	void OnEnable ()
	{
		_count = 0;

	}

	void OnDisable()
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
		Debug.Log(other.gameObject.tag);
		if (other.gameObject.tag == "NewRoadPatches")
		{
			// Patches that are already visible are not counted again.
			if (!other.gameObject.GetComponent<MeshRenderer>().enabled)
			{
				other.gameObject.GetComponent<MeshRenderer>().enabled = true;
				_count++;
				if (_count == RoadPatches.transform.childCount)
				{
					Manager.LevelComplete();
				}
			}
		}
	}
}
