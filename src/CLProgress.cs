/*
 * Stores currentLevel plus one under key, raising SavedLevel only when that is higher;
 * currentLevel 3 with SavedLevel 2 gives 4.
 */
using UnityEngine;

public class CLProgress : MonoBehaviour
{
    public void UpdateLevel(string key, int currentLevel)
    {
        currentLevel++;
        PlayerPrefs.SetInt(key, currentLevel);
        if (PlayerPrefs.GetInt(key) > PlayerPrefs.GetInt("SavedLevel"))
        {
            PlayerPrefs.SetInt("SavedLevel", PlayerPrefs.GetInt(key));
            print("Proceed to Level " + PlayerPrefs.GetInt(key));
        }
    }
    
}
