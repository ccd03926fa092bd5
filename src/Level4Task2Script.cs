/*
 * Shows Cement while this component is enabled and hides it otherwise.
 */
using UnityEngine;

public class Level4Task2Script : MonoBehaviour
{
   
    public GameObject Cement;

    void OnEnable()
    {
        Cement.SetActive(true);
    }

    void OnDisable()
    {
        Cement.SetActive(false);
    }
}
