using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The LoadingScene's script: loads the scene that StaticVariables.str_SceneToLoad names.
/// </summary>
public class LoadingHandler : MonoBehaviour
{

    void Start()
    {
        SceneManager.LoadScene(StaticVariables.str_SceneToLoad);
    }
}
