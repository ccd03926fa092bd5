/*
 * Swaps roof pieces with this component's enabled state. On enable, the roofs show while RoofOne's
 * first two children are hidden. On disable, the reverse happens, which restores those children
 * for the next time RoofOne is shown. RoofOne needs at least two children.
 */
using UnityEngine;

public class Level9Script : MonoBehaviour
{
    public GameObject Roof;

    public GameObject RoofOne;
    public GameObject RoofOneFirst;
    public GameObject RoofOneSecond;

    void OnEnable()
    {
        Roof.SetActive(true);
        RoofOne.SetActive(true);
        RoofOne.transform.GetChild(0).gameObject.SetActive(false);
        RoofOne.transform.GetChild(1).gameObject.SetActive(false);
        RoofOneFirst.SetActive(true);
        RoofOneSecond.SetActive(true);
           
    }
    void OnDisable()
    {
        Roof.SetActive(false);
        RoofOne.SetActive(false);
        RoofOne.transform.GetChild(0).gameObject.SetActive(true);
        RoofOne.transform.GetChild(1).gameObject.SetActive(true);
        RoofOneFirst.SetActive(false);
        RoofOneSecond.SetActive(false);
    }
}
