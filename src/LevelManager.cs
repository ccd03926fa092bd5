/*
 * Treats each child of this object as one level. Awake reads the chosen index from
 * GameManager.Level. Start gathers and hides every child, then shows the chosen one and sets it
 * up.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public int ActivatedLevel = 0;

    GameObject[] _levels;

    void Awake()
    {
        ActivatedLevel = GameManager.Level;
    }
    // Start is called before the first frame update
    void Start()
    {

        Getlevels();
        ActivateLevelbyIndex();
    }
    void Getlevels()
    {
        _levels = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            _levels[i] = transform.GetChild(i).gameObject;
        }

        for (int i = 0; i < _levels.Length; i++)
        {
            _levels[i].SetActive(false);
        }
    }
    void ActivateLevelbyIndex()
    {
        // The level is activated before SetUpLevel so that its OnEnable has already filled the
        // starting points and parking pointers. Each child needs a LevelScript.
        _levels[ActivatedLevel].SetActive(true);
        _levels[ActivatedLevel].GetComponent<LevelScript>().SetUpLevel();
    }

    public void DeActiveCurrentLevel()
    {
        _levels[ActivatedLevel].SetActive(false);

    }

    public void MoveToNextLevel()
    {
        // Starting from level 2, this hides child 2, then shows and sets up child 3.
        DeActiveCurrentLevel();
        ActivatedLevel++;
        ActivateLevelbyIndex();
    }
}
