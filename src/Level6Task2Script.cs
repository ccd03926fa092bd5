/*
 * Shows Slabs while this component is enabled and hides it otherwise.
 */
using UnityEngine;

public class Level6Task2Script : MonoBehaviour
{
   
    public GameObject Slabs;

    void OnEnable()
    {
        Slabs.SetActive(true);
    }

    void OnDisable()
    {
        Slabs.SetActive(false);
    }
}
