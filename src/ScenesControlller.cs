/*
 * Keeps the last awakened instance in a static field and loads the scene whose build index is one
 * above or below the active one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenesControlller : MonoBehaviour
{
    public static ScenesControlller instance;

    void Awake()
    {
        instance = this;
    }

    public void NextLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void PrevLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }
}
