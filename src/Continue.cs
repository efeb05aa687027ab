/*
 * Swaps the first picture for the second and reveals the start button while hiding its own object;
 * StartGame then loads the Main scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Continue : MonoBehaviour
{
    public GameObject picture1;
    public GameObject picture2;
    public GameObject StartButton;

    public void nextPage()
    {
        picture1.SetActive(false);
        picture2.SetActive(true);
        StartButton.SetActive(true);
        gameObject.SetActive(false);
    }

    public void StartGame()
    {
        SceneManager.LoadScene("Main");
    }
}
