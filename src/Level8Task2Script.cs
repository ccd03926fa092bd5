/*
 * Shows TruckBricks while this component is enabled and hides it otherwise.
 */
using UnityEngine;

public class Level8Task2Script : MonoBehaviour
{
   
    public GameObject TruckBricks;

    void OnEnable()
    {
        TruckBricks.SetActive(true);
    }

    void OnDisable()
    {
        TruckBricks.SetActive(false);
    }
}
