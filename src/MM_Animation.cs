/*
 * Switches the main menu between panels by moving GAui panels in and out, recording the visible
 * panel in status. Each menu-to-panel method moves the main menu out and the target in, and each
 * return method does the reverse and resets status to "Menu". Update reads status when Escape is
 * released to run the matching return, or to open the exit window from the main menu.
 */
using UnityEngine;
using System.Collections.Generic;
public class MM_Animation : MonoBehaviour {

    public Canvas m_Canvas;
    public GAui MainMenu;
    public GAui Store;
    public GAui Shop;
    public GAui Quest;
    public GAui LevelSelection;
    public GAui Score;
    public GAui Setting;
    public GAui QuestMedal;
    public GAui ShopMedal;
    public GAui ShopCash;
    public GameObject Fire;
	public GameObject Exit_window;

    static Dictionary<string, int> ee;
    /// <summary>
    /// Must hold one of the exact strings matched in Update, including lowercase "setting"; any
    /// other value makes Escape do nothing.
    /// </summary>
    string status = "Menu";

    void Awake()
    {
        // Runs only when the component is enabled, clearing the animation system's m_AutoAnimation
        // flag before Start moves the main menu in.
        if (this.enabled)
        {
            GUIAnimSystem.Instance.m_AutoAnimation = false;
        }
    }
    void Update()
    {
		// GetKeyUp fires once per release, so one press steps back only one panel.
		if (Input.GetKeyUp (KeyCode.Escape)) {
            switch (status)
            {
            case "Menu":
                Exit_window.SetActive(true);
                break;
                case "Levelselection":
                    LevelSelectionToMenu();
                    break;
                case "Shop":                    
                    // The shop's return also calls MM_manager.ShoptoMenu before the panel
                    // animation.
                    gameObject.GetComponent<MM_manager>().ShoptoMenu();
                    ShopToMenu();
                    break;
                case "Score":
                    ScoreToMenu();
                    // Returning from these panels by Escape reactivates Fire.
                    Fire.SetActive(true);
                    break;
                case "Store":
                    StoreToMenu();
                    Fire.SetActive(true);
                    break;
                case "Quest":
                    QuestToMenu();
                    Fire.SetActive(true);
                    break;
                case "setting":
                    SettingToMenu();
                    Fire.SetActive(true);
                    break;
            }
		}
    }
    void Start()
    {
         MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        // Enables the canvas's graphic raycaster so its UI receives clicks.
        GUIAnimSystem.Instance.SetGraphicRaycasterEnable(m_Canvas, true);
    }
    //LevelSelection Scene animation

    public void MenuToLevelSelection()
    {
        // Status is set before the slide starts, so Escape during the animation already returns
        // from level selection.
        status = "Levelselection";
        MainMenu.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        LevelSelection.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
         public void LevelSelectionToMenu()//back
         {
             status = "Menu";
             MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
             LevelSelection.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
         }
     //Shop scene animations   
    public void MenuToShop()
    {
        status = "Shop";
        MainMenu.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        
        Shop.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
         public void ShopToMenu()
         {
             status = "Menu";
             MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
             Shop.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);

         }
    //Score animations
    public void MenuToScore()
    {
        status = "Score";
        MainMenu.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren );
        Score.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren );

    }
         public void ScoreToMenu()
         {
             status = "Menu";
             MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
             Score.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
         }
    //store animations
         public void MenuToStore()
         {
             status = "Store";
             // Cash and medal labels are refreshed from PlayerPref before the store slides in, so
             // they show current totals.
             GetComponent<MM_manager>().OBStore.TxtCash.text = PlayerPref.TotalDoller.ToString();
             GetComponent<MM_manager>().OBStore.TxtMedal.text = PlayerPref.TotalMedal.ToString();
             MainMenu.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
             Store.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);     
         }
             public void ShopToStore()
             {
                 // Entered from the shop, but status becomes "Store", so Escape here returns to
                 // the main menu, not the shop.
                 status = "Store";
                 GetComponent<MM_manager>().OBStore.TxtCash.text = PlayerPref.TotalDoller.ToString();
                 GetComponent<MM_manager>().OBStore.TxtMedal.text = PlayerPref.TotalMedal.ToString();
                 Store.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren );
                 Shop.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
             }
             public void StoreToMenu()
             { 
                status ="Menu";
                MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
                Store.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
            }
    //QUEST ANIMATIONS
    public void MenuToQuest()
    {
        status = "Quest";
        MainMenu.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Quest.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);

    }
         public void QuestToMenu()
         {
             status = "Menu";
             MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
             Quest.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
         }
    //setting animations
    public void MenuToSetting()
    {
        status = "setting";
        // Lowercase "setting" matches the case in Update.
        MainMenu.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Setting.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
         public void SettingToMenu()
         {
             status = "Menu";
             MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
             Setting.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
         }
    //notification animations
    public void QuestMedalA()
    {
        // Notification panels move only themselves, not children; the main menu stays and status
        // is unchanged.
        QuestMedal.MoveIn(GUIAnimSystem.eGUIMove.Self);
    }
    public void ShopCashA()
    {
        ShopCash.MoveIn(GUIAnimSystem.eGUIMove.Self);
    }
    public void ShopMedalA()
    {
        ShopMedal.MoveIn(GUIAnimSystem.eGUIMove.Self);
    }
}
