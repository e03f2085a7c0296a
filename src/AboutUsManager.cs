/*
 * Scene button handlers: one returns to the menu scene, the other opens the store page for rating.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class AboutUsManager: MonoBehaviour
{
    void Start()
    {
    }

    public void BackToMenu()
    {
        SceneManager.LoadScene("FirstScene");
    }

    //rate button
    public void rateButton()
    {
        Application.OpenURL("market://details?id=com.IxvoVia.RussianPoliticalFight");
    }
}
