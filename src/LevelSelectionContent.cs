/*
 * Jumps the level-selection strip sideways once at start, so the section holding the newest
 * unlocked levels shows first, chosen by the unlocked-level count.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionContent : MonoBehaviour
{

    public RectTransform content;
    int unlockedLevels;

    // Use this for initialization
    void Start()
    {
        unlockedLevels = StaticVariables.iUnlockLevels;
        print("unlockedLevels " + unlockedLevels);
        // The checks are separate ifs, not else-ifs, so a later match overwrites an earlier one.
        // With 12 unlocked, x becomes -1110 and then -2242. Only x changes, and y and z are kept.
        if (unlockedLevels <= 5)
        {
            gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, gameObject.GetComponent<RectTransform>().localPosition.y, gameObject.GetComponent<RectTransform>().localPosition.z);
        }
        if (unlockedLevels > 5)
        {
            gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-1110, gameObject.GetComponent<RectTransform>().localPosition.y, gameObject.GetComponent<RectTransform>().localPosition.z);

        }
        if (unlockedLevels > 10)
        {
            gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-2242, gameObject.GetComponent<RectTransform>().localPosition.y, gameObject.GetComponent<RectTransform>().localPosition.z);

        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
