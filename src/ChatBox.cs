/*
 * Steps through per-level dialogue stored as
 * Lvl_Num[level].talk[TalkNumber].chatNum[DialogNumber], showing one line per Statement call from
 * GameManager.Chatting. Middle lines keep the Next button showing. The last line swaps Next for
 * the close button, checks AllowWin and moves on to the next talk. BoxOff then hides the box,
 * restores the right controls and, if a win was flagged, hands over to GameManager.LevelComplete.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatBox : MonoBehaviour
{
    public GameObject DialogBox;
    public GameObject NextBtn;
    public GameObject D_OffBtn;
    public Text Dialogtext;
    public Image DialogPhoto;
    public GameManager GM;
    public int TalkNumber;
    public int DialogNumber;
    public bool InCar;
    /// <summary>
    /// Indexed by GameManager.Level, so every level that uses chat needs an entry.
    /// </summary>
    public LevelNumber[] Lvl_Num;
    /// <summary>
    /// levelUp is set by DialoguesEnd when the last line allows a win; BoxOff then completes the
    /// level.
    /// </summary>
    public bool levelUp, WalkAfterChat;

    [System.Serializable]
    public class LevelNumber
    {
        [System.Serializable]
        public class LevelTalk
        {
            [System.Serializable]
            public class Dialogues
            {
                public string chat;
                public Sprite img;
                public bool AllowWin;
            }
            public Dialogues[] chatNum;
        }
        public LevelTalk[] talk;
    }
    // Use this for initialization
    void Start()
    {
        TalkNumber = 0;
        DialogNumber = 1;
        GM = FindObjectOfType<GameManager>();
    }

    public void WorkingDialogues()
    {
        GM.GuiOff();
        GM.CharacterControlsOff();
        DialogBox.SetActive(true);
        NextBtn.SetActive(true);
        D_OffBtn.SetActive(false);
        DialogNumber++;
    }
    public void DialoguesEnd()
    {
        if (WalkAfterChat)
        {
            // Enabling Destinations lets its Start run if it has not yet, which sends family
            // members to this level's positions.
            GM.GetComponent<Destinations>().enabled = true;
        }
        GM.GuiOff();
        DialogBox.SetActive(true);
        NextBtn.SetActive(false);
        D_OffBtn.SetActive(true);
        // Only the last line's AllowWin counts, and it is read before DialogNumber is reset below.
        if (Lvl_Num[GM.Level].talk[TalkNumber].chatNum[DialogNumber].AllowWin)
        {
            levelUp = true;
        }
        DialogNumber = 0; TalkNumber++;
    }
    public void BoxOff()
    {
        DialogBox.SetActive(false);
        if (InCar)
        {
            InCar = false;
            GM.CharacterControls();
            GM.Mother.GetComponent<Animator>().Play("Idle");
        }
        else
        {
            GM.GuiOn(); GM.CharacterControlsOn();
        } if (levelUp)
        {
            GM.LevelComplete();
            GM.CharacterControlsOff(); GM.GuiOff();
        }
        // GameManager.Chatting enables it again before the next talk.
        GetComponent<ChatBox>().enabled = false;
    }
    public void Statement()
    {

        // Example with four lines: indexes 1 and 2 pass this test (below 3) and keep Next; index 3
        // falls to the else branch and ends the talk; an index of 4 or more shows nothing.
        if (DialogNumber < Lvl_Num[GM.Level].talk[TalkNumber].chatNum.Length - 1)
        {
            Dialogtext.text = Lvl_Num[GM.Level].talk[TalkNumber].chatNum[DialogNumber].chat;
            DialogPhoto.GetComponent<Image>().sprite = Lvl_Num[GM.Level].talk[TalkNumber].chatNum[DialogNumber].img;
            WorkingDialogues();
        }
        else if (DialogNumber < Lvl_Num[GM.Level].talk[TalkNumber].chatNum.Length)
        {
            Dialogtext.text = Lvl_Num[GM.Level].talk[TalkNumber].chatNum[DialogNumber].chat;
            DialogPhoto.GetComponent<Image>().sprite = Lvl_Num[GM.Level].talk[TalkNumber].chatNum[DialogNumber].img;
            DialoguesEnd();
        }
    }

}
