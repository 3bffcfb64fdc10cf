/*
 * Holds the player name and money in statics shared across scenes, and keeps this object alive
 * through scene loads.
 */
using UnityEngine;

public class GameInformation : MonoBehaviour
{
    private string userName;
    private int fMoney;
    public static string UserName { get; set; }
    public static int FMoney { get; set; }
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
