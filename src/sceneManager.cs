/*
 * Main-menu button handlers: StartGame loads build index 1, Credit stops time and shows the
 * credits panel, Back restores both, and Quit exits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneManager : MonoBehaviour
{
    public GameObject CreditPanel;

    public void StartGame()
    {
        SceneManager.LoadScene(1);
    }
    public void Credit()
    {
        Time.timeScale = 0;
        CreditPanel.SetActive(true);
    }
    public void Back()
    {
        Time.timeScale = 1;
        CreditPanel.SetActive(false);
    }




    public void Quit()
    {
        Application.Quit();
        Debug.Log("Quitting");
    }
}
