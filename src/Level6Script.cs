/*
 * Shows Box1, Box2 and Box3 while this component is enabled and hides them when disabled. It also
 * switches Box1's parent, since a child stays hidden under an inactive parent.
 */
using UnityEngine;

public class Level6Script : MonoBehaviour
{
    public GameObject Box1;
    public GameObject Box2;
    public GameObject Box3;
    void OnEnable()
    {
        Box1.transform.parent.gameObject.SetActive(true);
        Box1.SetActive(true);
        Box2.SetActive(true);
        Box3.SetActive(true);
    }

    void OnDisable()
    {
        Box1.transform.parent.gameObject.SetActive(false);
        Box1.SetActive(false);
        Box2.SetActive(false);
        Box3.SetActive(false);
    }
}
