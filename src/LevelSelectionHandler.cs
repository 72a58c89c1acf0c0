using UnityEngine;

/// <summary>
/// Level selection page: each level button shows open up to the unlocked levels, and locked after.
/// </summary>
public class LevelSelectionHandler : MonoBehaviour
{

    public static LevelSelectionHandler _instance;
    // The lock over each level button, level 1 first.
    public GameObject[] mg_LevelLocks;

    void Awake()
    {
        _instance = this;
    }

    public void Check_BtnVis()
    {
        for (int i = 0; i < mg_LevelLocks.Length; i++)
        {
            mg_LevelLocks[i].SetActive(i >= StaticVariables.iUnlockLevels);
        }
    }
}
