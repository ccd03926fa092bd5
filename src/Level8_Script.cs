/*
 * Shows the truck and its three brick bundles while this component is enabled and hides them when
 * disabled, along with the parent of the first bundle.
 */
using UnityEngine;

public class Level8_Script : MonoBehaviour
{
     public GameObject Truck;
    public GameObject Brickbundle1;
    public GameObject BrickBundle2;
    public GameObject BrickBundle3;

    void OnEnable()
    {
        Truck.SetActive(true);
        Brickbundle1.SetActive(true);
        BrickBundle2.SetActive(true);
        BrickBundle3.SetActive(true);
        // The parent is switched last, so the bundles' own active flags are already set when it
        // turns on or off.
        Brickbundle1.transform.parent.gameObject.SetActive(true);
    }

    void OnDisable()
    {
        Truck.SetActive(false);
        Brickbundle1.SetActive(false);
        BrickBundle2.SetActive(false);
        BrickBundle3.SetActive(false);
        Brickbundle1.transform.parent.gameObject.SetActive(false);
    }
}
