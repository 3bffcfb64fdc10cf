/*
 * Main-menu actions: quit, open the new-game scene, or restore a saved name and money from
 * PlayerPrefs into GameInformation and open Town, showing a popup when no save exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneManagement : MonoBehaviour
{
    public GameObject PopUp;
    public Text PopUpMessage;
    public string Check;

    public void QuitGame()
    {   
        Debug.Log("Exiting game at user discretion.");
        Application.Quit();

    }
    public void NewGame()
    {   
        Debug.Log("Starting a new game.");
        SceneManager.LoadScene("NewGameScreen");

    }
    public void LoadGame()
    {   
        // PlayerPrefs.GetString returns an empty string for a missing key, so the empty-string
        // branch is what catches a first run with no save.
        Check = PlayerPrefs.GetString("USERNAME");
        if (Check == null)
        {
            PUMessage("No save found. Please start a new game.");
            Debug.Log("No save found.");
        }
        else if (Check == "")
        {
            PUMessage("No save found. Please start a new game.");
            Debug.Log("No save found.");
        }
        else{
        Debug.Log("Load game selected");
        // Copied into the statics before loading Town, whose Start reads them to fill its labels.
        GameInformation.UserName = PlayerPrefs.GetString("USERNAME");
        GameInformation.FMoney = PlayerPrefs.GetInt("FMONEY");
        SceneManager.LoadScene("Town");
        }
    }
                public void PUMessage(string message)
            {
                PopUpMessage.text = message;
                PopUp.SetActive(true);
                Debug.Log("Showing message to user.");
            }
                /// <summary>
                /// Closes the popup that PUMessage opened.
                /// </summary>
                public void PUHide()
            {
                PopUp.SetActive(false);
                Debug.Log("Hiding message after user input.");
            }
        

}
