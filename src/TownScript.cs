/*
 * Shows the player's name and money from GameInformation and lets buttons change that money.
 * WinAFight and BuySomething each roll a tier from 1 to 3, then a random amount within that tier's
 * band, adjust the shared GameInformation.FMoney and refresh the money label. Changes stay in
 * memory until SaveAndQuit writes them to the same PlayerPrefs keys the menu's LoadGame reads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TownScript : MonoBehaviour
{
    public Text UNameText;
    public Text FMoneyText;
    /// <summary>
    /// Last rolled tier and amount; both are set at the start of each roll and used only within
    /// that call.
    /// </summary>
    private int tier;
    private int value;
    public GameObject PopUp;
    public Text PopUpMessage;
    // Start is called before the first frame update
    void Start()
    {
        UNameText.text = GameInformation.UserName;
        // Reads the statics filled by the new-game or load-game path before this scene was loaded.
        FMoneyText.text = "Koid: " + GameInformation.FMoney;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Money earned or spent in this scene reaches PlayerPrefs only through this method.
    /// </summary>
    public void SaveAndQuit()
    {
        Debug.Log("Saving Player Name.");
        PlayerPrefs.SetString("USERNAME", GameInformation.UserName);
        Debug.Log("Saving free money.");
        PlayerPrefs.SetInt("FMONEY", GameInformation.FMoney);
        Debug.Log("Quiting Game at user discretion.");
        Application.Quit();
    }
    public void PUMessage(string message)
    {
        PopUpMessage.text = message;
        PopUp.SetActive(true);
        Debug.Log("Showing message to user.");
    }
    public void PUHide()
    {
        PopUp.SetActive(false);
        Debug.Log("Hiding message after user input.");
    }
    public void WinAFight()
    {   tier = Random.Range(1,4);
        
        // Random.Range with int arguments excludes the maximum, so tier is 1, 2 or 3 and the
        // amount bands below are 1–99, 101–499 and 501–999.
        switch (tier){
            case 1:
                value = Random.Range(1,100);
                PUMessage("You killed some rats in the sewer, here's some chump change.");
                // Adds the roll to the shared total; for example, 300 held plus a tier-2 roll of
                // 250 gives 550.
                GameInformation.FMoney += value;
                FMoneyText.text = "Koid: " + GameInformation.FMoney.ToString();
                break;
            case 2:
                value = Random.Range(101,500);
                PUMessage("You killed some beasts in the forest and collect a mild bounty");
                GameInformation.FMoney += value;
                FMoneyText.text = "Koid: " + GameInformation.FMoney.ToString();
                break;
            case 3:
                value = Random.Range(501,1000);
                PUMessage("You vanquished a mighty foe. The townsfolk love you and shower you with money. Congratulations.");
                GameInformation.FMoney += value;
                FMoneyText.text = "Koid: " + GameInformation.FMoney.ToString();
                break;
        }
    }

    public void BuySomething()
    {   tier = Random.Range(1,4);
        
        switch (tier){
            case 1:
                value = Random.Range(1,100);
                // A purchase goes through only when the roll is at most the current money, so
                // buying never drives the total below zero; for example, with 50 held, a tier-2
                // roll of 200 is refused and nothing changes.
                if (value > GameInformation.FMoney){
                PUMessage("You cannot afford even such a measly item");
                }
                else{
                GameInformation.FMoney -= value;
                PUMessage("You bought something. Of little value. Big Spender.");
                FMoneyText.text = "Koid:" + GameInformation.FMoney.ToString();
                }
                break;
            case 2:
                value = Random.Range(101,500);
                if (value > GameInformation.FMoney){
                PUMessage("You cannot afford even such an common item.");
                }
                else{
                GameInformation.FMoney -= value;
                PUMessage("You bought something shiny. It looks like it might take a blow, or maybe deal one.");
                FMoneyText.text = "Koid:" + GameInformation.FMoney.ToString();
                }
                break;
            case 3:
                value = Random.Range(501,1000);
                if (value > GameInformation.FMoney){
                PUMessage("You cannot afford such an epic item.");
                }
                else{
                GameInformation.FMoney -= value;
                PUMessage("You bought something amazing. Foes be damned.");
                FMoneyText.text = "Koid:" + GameInformation.FMoney.ToString();
                }
                break;
            
        }
    }
}
