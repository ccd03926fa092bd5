/*
 * Each brick bundle entering the trigger is hidden and the next BrickBundles entry is shown in
 * turn, and the second one completes the task.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;
public class TruckCubeLevel8Script : MonoBehaviour {

	public GameObject[] BrickBundles;

	public UIManager UManager;

	private int _count;

	void OnTriggerEnter(Collider other)
	{
		Debug.Log("Testing Trigger");
		if (other.gameObject.tag == "BrickBundle")
		{
			other.gameObject.SetActive(false);

			BrickBundles[_count].SetActive(true);
			_count++;
			if (_count == 2)
			{

            	UManager.TaskCompleted();

				
			}
		}
	}
}
