/*
 * Checks the name typed on the new-game screen and, when it is valid, starts a fresh save with
 * zero money and loads Town.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Start : MonoBehaviour
{
    public InputField PName;
    public string UserName;

    public void StartGame()
    {
        if (PName.text == "")
        {
            Debug.Log("No name entered.");
            // The prompt is written into the field's text itself, so pressing again without typing
            // matches the next check and is refused.
            PName.text = "Please enter name";
        }
        else if (PName.text == "Please enter name")
        {
            Debug.Log("Still no name.");
        }
        else
        {
            UserName = PName.text;
            GameInformation.UserName = UserName;
            GameInformation.FMoney = 0;
            // Overwrites any earlier save under the same keys that LoadGame reads.
            PlayerPrefs.SetString("USERNAME", GameInformation.UserName);
            PlayerPrefs.SetInt("FMONEY", GameInformation.FMoney);
            Debug.Log("USERNAME saved to PPrefs. Loading user home screen.");
            SceneManager.LoadScene("Town");
        }
    }
}
