/*
 * Shows Roof only while this component is enabled.
 */
using UnityEngine;

public class Level7Script : MonoBehaviour
{
    public GameObject Roof;
    void OnEnable()
    {
        Roof.SetActive(true);
    }
    void OnDisable()
    {
        Roof.SetActive(false);
    }
}
