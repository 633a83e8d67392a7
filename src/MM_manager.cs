/*
 * Drives the main menu of the game: level selection, a weapon shop for buying and upgrading guns,
 * grenades and armor, the primary and secondary loadout, quest rewards and a score screen.
 * Progress is kept in PlayerPrefs keys, and the static fields of PlayerPref hold in-memory copies
 * of the totals, which most shop methods reload before they compare against a price. Each purchase
 * takes two steps. A check method such as Buy_Gun, WeaponUpgrade or ItemUpgrade opens either a
 * confirmation panel or a not-enough panel, and a matching Yes method then spends the currency.
 * Open_Waapon must run before the per-gun methods because it fills the tile arrays and CurrentGun.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MM_manager : MonoBehaviour {

    /// <summary>
    /// Used as the subject of the share intent built in ShareLink.
    /// </summary>
    public string GameName = "Sniper Shooter";

    /// <summary>
    /// Number of unlocked levels, read in Start from "Total_unlock_levels". Slots whose zero-based
    /// index is below it are unlocked, so a value of 3 opens indices 0, 1 and 2 and locks every
    /// later slot.
    /// </summary>
    private int total_level_unlock;

    [Header("Menu")]
    public Menu OBMenu;
    /// <summary>
    /// Currency labels of the main menu and the shop container. Gun_modal is shown by Open_Waapon
    /// and MenutoShop and hidden again by ShoptoMenu and ShoptoStores.
    /// </summary>
    [System.Serializable]
    public class Menu
    {
        public Text TxtMedal;
        public Text TxtCash;
        public GameObject Gun_modal;
    }

    [Header("Mission")]
    public LevelSelection OBLevelselection;
    /// <summary>
    /// Parallel arrays indexed by level slot. Start looks up each LevelSelectionO entry's children
    /// "LevelName", "TargetTask", "Slider", "Lock" and "Stars" by name and fills the texts from
    /// info.MissionName and info.MissionTask, so info needs at least as many entries as there are
    /// slots.
    /// </summary>
    [System.Serializable]
    public class LevelSelection
    {
        public GameObject[]     LevelSelectionO;
        /// <summary>
        /// Start replaces this with a fresh array the length of LevelSelectionO and fills it from
        /// each slot's "Slider" child, so whatever is assigned in the inspector is discarded.
        /// </summary>
        public Slider[]         LoadingSlder;
        /// <summary>
        /// Indexed by star count. Locked slots use index 0 and unlocked slots use the stored "Star
        /// i" value, so the array needs an entry for the highest count that can be stored.
        /// </summary>
        public Sprite[]         Star;
        public AllMissionInfo   info;
    }

    [Header("Weapon")]
    public Weapon OBWeapon;
    /// <summary>
    /// Shop settings and widgets. The int, bool and string arrays are indexed by gun number and
    /// must be at least as long as Gun. The sl sliders show the selected gun, and the slB, slBUpg
    /// and slBPlus sets fill the upgrade confirmation with the current, maximum and next-level
    /// values.
    /// </summary>
    [System.Serializable]
    public class Weapon
    {
        public GameObject[] Gun;
        public Slider slRange;
        public Slider slDamage;
        public Slider slAccuracy;
        public Slider slUpgRange;
        public Slider slUpgDamage;
        public Slider slUpgAccuracy;
        public Slider slBRange;
        public Slider slBDamage;
        public Slider slBAccuracy;
        public Slider slBUpgRange;
        public Slider slBUpgDamage;
        public Slider slBUpgAccuracy;
        public Slider slBPlusRange;
        public Slider slBPlusDamage;
        public Slider slBPlusAccuracy;
        /// <summary>
        /// Base stats per gun. SelectGun and the upgrade preview add to them the stored
        /// "PlusRange", "PlusDamage" and "PlusAccuracy" bonus for that gun.
        /// </summary>
        public int[] range, damage, accuracy;
        /// <summary>
        /// Stat value each gun reaches at its top. upgragevalue splits the gap to the base value
        /// into thirds to get the gain per upgrade level.
        /// </summary>
        public int[] upgRange, upgDamage, upgAccuracy;
        public Text TxtTotalDaller;
        public Text TxtTotalMedal;
        public Text TxtTotalGarnade;
        public Text TxtTotalArmor;
        public GameObject Buy;
        public GameObject upgrade;
        public GameObject ItemUpgrade;
        public Text TxtGunName;
        public string[] GunName;
        /// <summary>
        /// True when the gun is paid for with cash (TotalDoller) and false when it is paid for with
        /// medals (TotalMedal). SelectGun, Buy_Gun and YesBuyGun all branch on it.
        /// </summary>
        public bool[] IsBuyedByDoller;
        public int[] GunPrice;
        /// <summary>
        /// Indexed by the current upgrade level, not by gun. The same array also supplies the shown
        /// upgrade price while grenade or armor is open, indexed by that item's level.
        /// </summary>
        public int[] upgradePrice;
        /// <summary>
        /// Medal cost of upgrading grenade or armor, indexed by that item's level as stored under
        /// "upgradegrenade" or "upgradearmor".
        /// </summary>
        public int[] OtherItemPrice;
        /// <summary>
        /// Cash cost of one grenade. ArmorPrice plays the same role for one armor. Both are checked
        /// in Buy_OtherItem and spent in YesBuyOtherItem.
        /// </summary>
        public int grenadePrice = 100;
        public int ArmorPrice = 100;
        public GameObject primary, secondary;
        public Sprite Select_Pr_Sec, UnSelect_Pr_Sec;
        public GameObject LOfMondy;
        public GameObject SWantoBuyGun;
        public GameObject SWantoBuyOtherItem;
        public GameObject SWantoUpgradeGun;
        public GameObject SWantoUpgradeItem;
        public GameObject SWantoUpgradeOtherItem;
        public Text txtCDollerBuy;
        public Text TxtCMedalUpgrade;
        public GameObject CDoller;
        public GameObject CMedal;
        /// <summary>
        /// Upgrade level indicators indexed by level. The current one is tracked in
        /// CurrentUpgradeGun_Level so it can be hidden on the next refresh. The upgrade buttons
        /// stay visible while a level is 3 or less, so a level can reach 4, which means entries 0
        /// through 4 of this array and of upgradePrice are read.
        /// </summary>
        public GameObject[] CUpdrage;
        public Text CTxtupgradePrice;
        public GameObject CSliders;
        public GameObject CGarnade;
        public GameObject CArmor;
        public GameObject BtnOtherItem;
        public GameObject BtnGuns;
        public Image Btnprimary;
        public Image BtnSecodary;
        public Sprite BtnCheck, BtnUncheck;
        /// <summary>
        /// One shop tile per gun. Open_Waapon reads tiles 0 and 1 directly, and its purchase loop
        /// indexes the tile arrays by gun number, so GunPanel needs at least as many tiles as Gun
        /// has entries.
        /// </summary>
        public GameObject[] GunPanel;

    }

    [Header("QUEST")]
    public Quest OBQuest;
    /// <summary>
    /// Quest screen labels. Start and ResetDoler fill them from the cached totals, and questmadal
    /// updates TxtMedal while a reward is being counted up.
    /// </summary>
    [System.Serializable]
    public class Quest
    {
        public Text TxtMedal;
        public Text TxtCash;
        public Text TxtGarnade;
        public Text TxtArmor;
    }
    [Header("SCORE")]
    public Score OBScore;
    [System.Serializable]
    public class Score
    {
        public Text TxtHeadshot;
        public Text TxtKill;
        public Text TxtTotalTime;
        public Text TxtMedal;
        public Text TxtCash;

    }
    [Header("STORE")]
    public Store OBStore;
    [System.Serializable]
    public class Store
    {
        public Text TxtMedal;
        public Text TxtCash;
    }
    [Header("Turorial")]
    public Tutorial OBTutorial;
    [System.Serializable]
    public class Tutorial
    {
        public GameObject Menu;
        public GameObject shop;
    }
    /// <summary>
    /// Bonuses for the next upgrade level. WeaponUpgrade(1) computes them and YesUpdrage(1) writes
    /// them to PlayerPrefs, so YesUpdrage relies on WeaponUpgrade having run for the same gun just
    /// before.
    /// </summary>
    int plus_range, plus_demage, plus_accuracy;

    /// <summary>
    /// Static, so its value outlives this component. Open_Waapon resets it to 0 and SelectGun sets
    /// it, and every buy, upgrade and loadout method acts on this index.
    /// </summary>
    public static int Gun_Num;

    bool IsGunBuyed;

    /// <summary>
    /// The one gun model shown. Methods deactivate it before switching, so it must already be
    /// assigned, which Open_Waapon does, before SelectGun, openOtherItem, ShoptoMenu or
    /// ShoptoStores run.
    /// </summary>
    GameObject CurrentGun;
    /// <summary>
    /// The CUpdrage entry currently shown, kept so that each refresh can hide it before activating
    /// another. Open_Waapon first assigns it.
    /// </summary>
    GameObject CurrentUpgradeGun_Level;


    GameObject Turotial_primary_gun1;
    GameObject Turotial_wseconady_gun1;
    GameObject Turotial_primary_gun2;
    GameObject Turotial_wseconady_gun2;
    GameObject Tutorial_Lock_gun1;
    GameObject Tutorial_Lock_gun2;
    GameObject Tutorial_price_gun1;
    GameObject Tutorial_price_gun2;

    /// <summary>
    /// Per-tile lock, primary marker, secondary marker, price badge and price label. Open_Waapon
    /// builds them, and YesBuyGun, Primary and Secondary index them by gun number.
    /// </summary>
    GameObject[] WLock, WPrimary, WSeconary, WPrice, WTextPrice;


    public Text TextTotalQuest;

    /// <summary>
    /// Plays while animation_number counts a total up or down, and is stopped by stopsound when the
    /// tween finishes.
    /// </summary>
    public AudioSource counting;
    public GameObject Exit_window;

    /// <summary>
    /// openOtherItem sets all three to the same value, "grenade" or "armor". itemtype forms the
    /// "upgrade"+itemtype level key, and otheritemtype picks the branch in Buy_OtherItem and
    /// YesBuyOtherItem.
    /// </summary>
    string itemtype;
    string otheritem = string.Empty;
    string otheritemtype;

    public Color ColorDark;
    public Color ColorLowAlpha;

    public Image sprt;

    /// <summary>
    /// Loads progress and builds the level list. Keys that are missing get first-run values before
    /// they are read into PlayerPref: one unlocked level, guns 0 and 1 owned, gun 0 as primary and
    /// gun 1 as secondary.
    /// </summary>
    void Start()
    {
        AudioListener.volume = 1.0f;
        PlayerPrefs.SetInt("TutotialComplete",1);

        OBLevelselection.LoadingSlder = new Slider[OBLevelselection.LevelSelectionO.Length];
        if (!PlayerPrefs.HasKey("Total_unlock_levels"))
            PlayerPrefs.SetInt("Total_unlock_levels", 1);

        total_level_unlock = PlayerPrefs.GetInt("Total_unlock_levels");

        int i = 0;
        for (i = 0; i < OBLevelselection.LevelSelectionO.Length; i++)
        {
            OBLevelselection.LevelSelectionO[i].transform.Find("LevelName").GetComponent<Text>().text = OBLevelselection.info.MissionName[i];
            OBLevelselection.LevelSelectionO[i].transform.Find("TargetTask").GetComponent<Text>().text = OBLevelselection.info.MissionTask[i];

            OBLevelselection.LoadingSlder[i] = OBLevelselection.LevelSelectionO[i].transform.Find("Slider").GetComponent<Slider>();
            OBLevelselection.LoadingSlder[i].gameObject.SetActive(false);

            
            // The integer overload of Random.Range excludes its upper bound, so a level seen for
            // the first time always gets 2 stored. A value that already exists is left alone.
            if (!PlayerPrefs.HasKey("Star " + i)) PlayerPrefs.SetInt("Star " +i, Random.Range(2, 3));

            // Index i is zero-based, so with total_level_unlock at 1 only slot 0 stays open. A
            // locked slot always shows Star[0], whatever star value is stored for it.
            if (i >= total_level_unlock)
            {
                OBLevelselection.LevelSelectionO[i].transform.Find("Lock").gameObject.SetActive(true);
                OBLevelselection.LevelSelectionO[i].transform.Find("Stars").GetComponent<Image>().sprite = OBLevelselection.Star[0];

            }
            else
            {
                OBLevelselection.LevelSelectionO[i].transform.Find("Stars").GetComponent<Image>().sprite = OBLevelselection.Star[PlayerPrefs.GetInt("Star " + i)];
                OBLevelselection.LevelSelectionO[i].transform.Find("Lock").gameObject.SetActive(false);
            }

        }

        // Gun 0 is marked owned on every start, and defaultvaluesset does the same for guns 0 and
        // 1, so neither ever needs a purchase.
        PlayerPrefs.SetInt("IsGunBuyed" + 0, 1);

        // Missing keys read as 0. The grenade total lives under "TotalGarnade", and every reader
        // and writer in this class uses that same spelling.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
        PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");

        defaultvaluesset();
        OBMenu.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBMenu.TxtMedal.text = "" + PlayerPref.TotalMedal;

        OBQuest.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBQuest.TxtMedal.text = "" + PlayerPref.TotalMedal;

        // The "Primary" key alone serves as the first-run marker for both loadout keys. Both are
        // then copied into PlayerPref, where Open_Waapon, SelectGun, Primary and Secondary compare
        // against them.
        if (!PlayerPrefs.HasKey("Primary"))//If first time then
        {
            PlayerPrefs.SetInt("Primary", 0);// Primary is gun[0]
            PlayerPrefs.SetInt("Secandary", 1);// Seconday is gun[1]
        }

        PlayerPref.primarygun = PlayerPrefs.GetInt("Primary");
        PlayerPref.secondarygun = PlayerPrefs.GetInt("Secandary");
        
    }

    void Update()
    {
      
    }

    public void exitGame()
    {
        Application.Quit(); 
    }

    public void openurl(string url)
    {
            Application.OpenURL(url);
    }
    /// <summary>
    /// A value of 1 under "IsGunBuyed"+n means gun n is owned. A 0 or a missing key means it is
    /// locked.
    /// </summary>
    void defaultvaluesset()
    {
        PlayerPrefs.SetInt("IsGunBuyed" + 0, 1);
        PlayerPrefs.SetInt("IsGunBuyed" + 1, 1);
    }

    /// <summary>
    /// Shows the model for Gun_Num and sets the stat sliders to the base values only, without the
    /// stored bonuses that SelectGun adds.
    /// </summary>
    public void BWeapon()
    {
        CurrentGun = OBWeapon.Gun[Gun_Num];
        CurrentGun.SetActive(true);

        OBWeapon.slRange.value = OBWeapon.range[Gun_Num];
        OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num];
        OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num];
    }

    /// <summary>
    /// Opens the shop on gun 0. It caches each tile's child objects, marks the stored primary and
    /// secondary tiles, shows lock and price for unowned guns, fills the currency totals and stat
    /// sliders, and decides from gun 0's level whether the upgrade button is shown.
    /// </summary>
    public void Open_Waapon()
    {
        Gun_Num = 0;

        WLock = new GameObject[OBWeapon.GunPanel.Length];
        WPrimary = new GameObject[OBWeapon.GunPanel.Length];
        WSeconary = new GameObject[OBWeapon.GunPanel.Length];
        WPrice = new GameObject[OBWeapon.GunPanel.Length];
        WTextPrice = new GameObject[OBWeapon.GunPanel.Length];

        // The highlight test uses Gun_Num, which is 0 here, so every pass sets the same sprites.
        // Primary is highlighted if gun 0 is the primary, secondary is highlighted if it is the
        // secondary, and neither is highlighted otherwise.
        for (int i= 0;i< OBWeapon.GunPanel.Length;i++)
        {
            WLock[i] = OBWeapon.GunPanel[i].gameObject.transform.Find("lock").gameObject;
            WPrimary[i]= OBWeapon.GunPanel[i].transform.Find("primary").gameObject;
            WSeconary[i] = OBWeapon.GunPanel[i].transform.Find("secondary").gameObject;
            WPrice[i] = OBWeapon.GunPanel[i].transform.Find("price").gameObject;
            WTextPrice[i] = WPrice[i].transform.Find("Text").gameObject;

            if (PlayerPref.primarygun == Gun_Num)
            {
                OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
                OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            }
            else if (PlayerPref.secondarygun == Gun_Num)
            {
                OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
                OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            }
            else if (PlayerPref.secondarygun != Gun_Num && PlayerPref.primarygun != Gun_Num)
            {
                OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
                OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            }
        }

        Tutorial_Lock_gun1 = WLock[0];
        Tutorial_Lock_gun2 = WLock[1];

        Tutorial_price_gun1 = WPrice[0];
        Tutorial_price_gun2 = WPrice[1];


        OBMenu.Gun_modal.SetActive(true);
        CurrentGun = OBWeapon.Gun[0];
        CurrentGun.SetActive(true);

        //Totals
        OBWeapon.TxtTotalDaller.text = "" + PlayerPref.TotalDoller;
        OBWeapon.TxtTotalMedal.text =  "" + PlayerPref.TotalMedal;
        OBWeapon.TxtTotalArmor.text =  "" + PlayerPref.TotalArmor;
        OBWeapon.TxtTotalGarnade.text = "" + PlayerPref.TotalGrenade;

        OBWeapon.TxtGunName.text = OBWeapon.GunName[Gun_Num];
        OBWeapon.CGarnade.SetActive(false);
        OBWeapon.CArmor.SetActive(false);

        //Slider Weapon
        OBWeapon.slRange.value = OBWeapon.range[Gun_Num];
        OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num];
        OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num];

        OBWeapon.slUpgRange.value = OBWeapon.upgRange[Gun_Num];
        OBWeapon.slUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
        OBWeapon.slUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];

        PlayerPrefs.SetInt("IsGunBuyed" + 0, 1);

        // Indexed by the stored loadout, so both stored gun numbers must be valid tile indices.
        WPrimary[PlayerPref.primarygun].SetActive(true);
        WSeconary[PlayerPref.secondarygun].SetActive(true);

        // A gun with 0 under "IsGunBuyed"+i shows its lock and price, and an owned gun hides them.
        // The indicator and upgrade price in the owned branch use gun 0's level because Gun_Num is
        // 0, and the last gun in the loop decides IsGunBuyed.
        for (int i = 0; i < OBWeapon.Gun.Length; i++)
        {
            if (PlayerPrefs.GetInt("IsGunBuyed" + i) == 0)// GunBuyed=1 means Buyed
            {
                IsGunBuyed = false;
                WLock[i].SetActive(true);
                WPrice[i].SetActive(true);
                //Upgrade
                OBWeapon.CUpdrage[0].SetActive(true);
                CurrentUpgradeGun_Level = OBWeapon.CUpdrage[0];
            }
            else
            {
                IsGunBuyed = true;
                OBWeapon.Buy.SetActive(false);

                WLock[i].SetActive(false);
                WPrice[i].SetActive(false);

                //upgrade 
                OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
                CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
                OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)] + "";
            }

            WTextPrice[i].GetComponent<Text>().text = OBWeapon.GunPrice[i].ToString();
        }

      
        // The upgrade button is visible for levels 0 to 3. For example, level 3 shows it and level
        // 4 hides it, so four upgrades are possible starting from level 0.
        if(PlayerPrefs.GetInt("upgrade" + Gun_Num) <= 3)
        {
            OBWeapon.upgrade.SetActive(true);
        }
        else
        {
            OBWeapon.upgrade.SetActive(false);
        }


        OBWeapon.primary.SetActive(true);
        OBWeapon.secondary.SetActive(true);

        OBWeapon.BtnOtherItem.SetActive(false);
        OBWeapon.BtnGuns.SetActive(true);

        // Runs only when "TutotialComplete" is absent. It hides the loadout and switch buttons and
        // shows guns 0 and 1 as locked with prices, overriding the owned state set above.
        if(!PlayerPrefs.HasKey("TutotialComplete"))
        {
            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);

            OBWeapon.BtnOtherItem.SetActive(false);
            OBWeapon.BtnGuns.SetActive(false);


            WPrimary[0].SetActive(false);
            WSeconary[0].SetActive(false);

            WPrimary[1].SetActive(false);
            WSeconary[1].SetActive(false);

            WLock[0].SetActive(true);
            WPrice[0].SetActive(true);

            WLock[1].SetActive(true);
            WPrice[1].SetActive(true);

            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        }
    }

    /// <summary>
    /// Spends 100 cash. The on-screen count starts from the old total before the cached and stored
    /// totals are lowered. No ownership flag is written here.
    /// </summary>
    public void Tutorial_Gun1()
    {

        animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - 100, "shopCashAnaimation");

        PlayerPref.TotalDoller -= 100;
        PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
    }

    /// <summary>
    /// Spends 100 medals in the same way and also highlights the secondary button.
    /// </summary>
    public void Tutorial_Gun2()
    {

        OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;

        animation_number(PlayerPref.TotalMedal,PlayerPref.TotalMedal - 100,"shopMedalAnaimation");

        PlayerPref.TotalMedal -= 100;
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);        

    }
    //Sel-ectgun
    public void SelectGun(int Gunno)
    {
        // From here on, every buy, upgrade and loadout call acts on this gun.
        Gun_Num = Gunno;
        CurrentGun.SetActive(false);

        CurrentGun = OBWeapon.Gun[Gun_Num];
        CurrentGun.SetActive(true);

        if (PlayerPref.primarygun == Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        }
        else if (PlayerPref.secondarygun == Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
        }
        else if (PlayerPref.secondarygun != Gun_Num && PlayerPref.primarygun != Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        }


        //Slider Weapon
        OBWeapon.slRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num);
        // Each slider shows the base value plus the stored bonus. For example, range 50 with
        // "PlusRange"+n at 20 shows 70, and a missing key adds 0.
        OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
        OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);


        //Slider Upgrade
        OBWeapon.slUpgRange.value = OBWeapon.upgRange[Gun_Num];
        OBWeapon.slUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
        OBWeapon.slUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];

        //Gun Name
        OBWeapon.TxtGunName.text = OBWeapon.GunName[Gun_Num];

        //btn
        OBWeapon.CSliders.SetActive(true);

        //Gun CUpdrage
        if (PlayerPrefs.GetInt("IsGunBuyed" + Gun_Num) == 0)
        {
            // For an unowned gun, the buy button and price appear, with the cash or medal
            // indicator chosen by IsBuyedByDoller. The upgrade and loadout buttons stay hidden
            // until YesBuyGun unlocks the gun.
            IsGunBuyed = false;
            OBWeapon.Buy.SetActive(true);
            OBWeapon.upgrade.SetActive(false);

            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);

            //Use Buy
            OBWeapon.txtCDollerBuy.text = OBWeapon.GunPrice[Gun_Num] + "";
            OBWeapon.TxtCMedalUpgrade.text = "" + 50;

            // upgrade
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[0].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[0];
            OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)] + "";

            if (OBWeapon.IsBuyedByDoller[Gun_Num])
            {
                OBWeapon.CMedal.SetActive(false);
                OBWeapon.CDoller.SetActive(true);
            }
            else
            {
                OBWeapon.CMedal.SetActive(true);
                OBWeapon.CDoller.SetActive(false);
            }
        }
        else
        {
            IsGunBuyed = true;

            OBWeapon.Buy.SetActive(false);

            // For an owned gun, the upgrade button shows while its level is 3 or less, and the
            // indicator for its stored level replaces the previous one.
            if (PlayerPrefs.GetInt("upgrade" + Gun_Num) <= 3)
            {
                OBWeapon.upgrade.SetActive(true);
            }
            else
            {
                OBWeapon.upgrade.SetActive(false);
            }

            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);

            //upgrade
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)] + "";

        }
        // Leaving an item view: the grenade and armor panels are hidden and the gun buttons come
        // back.
        OBWeapon.CArmor.SetActive(false);
        OBWeapon.CGarnade.SetActive(false);

        // btn
        OBWeapon.BtnOtherItem.SetActive(false);
        OBWeapon.BtnGuns.SetActive(true);
    }

    /// <summary>
    /// First step of buying the selected gun. It reloads the totals and hides every child of the
    /// not-enough panel. It then opens SWantoBuyGun if the balance covers GunPrice, or shows
    /// LOfMondy with the child matching the gun's currency.
    /// </summary>
    public void Buy_Gun()
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        GameObject shopkeeper_panell = OBWeapon.LOfMondy.transform.Find("Panel").gameObject;
        shopkeeper_panell.transform.Find("Cash").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Medal").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Grenade").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Armor").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Cash_withoutnet").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Medal_withoutnet").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Grenade_withoutnet").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Armor_withoutnet").gameObject.SetActive(false);

        // For example, with GunPrice 500 and 480 cash, LOfMondy opens with "Cash" when online or
        // with "Cash_withoutnet" when offline.
        if (OBWeapon.IsBuyedByDoller[Gun_Num])
        {
            if (PlayerPref.TotalDoller >= OBWeapon.GunPrice[Gun_Num])
            {
                OBWeapon.SWantoBuyGun.SetActive(true);

                // With no network, the confirmation's "ADS" child is darkened, its Button
                // component is disabled and its "icon" child is faded.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    Transform ee = OBWeapon.SWantoBuyGun.transform.Find("Panel");
                    ee.transform.Find("ADS").GetComponent<Image>().color = ColorDark;
                    ee.transform.Find("ADS").GetComponent<Button>().enabled = false;
                    ee = ee.Find("ADS");

                    ee.transform.Find("icon").GetComponent<Image>().color = ColorLowAlpha;
                }
            }
            else
            {
                if(Application.internetReachability == NetworkReachability.NotReachable)
                {
                    shopkeeper_panell.transform.Find("Cash_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    shopkeeper_panell.transform.Find("Cash").gameObject.SetActive(true);
                }

                OBWeapon.LOfMondy.SetActive(true);
            }
        }
        else
        {
            if (PlayerPref.TotalMedal >= OBWeapon.GunPrice[Gun_Num])
            {
                OBWeapon.SWantoBuyGun.SetActive(true);
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    shopkeeper_panell.transform.Find("Medal_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    shopkeeper_panell.transform.Find("Medal").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }
    }

    /// <summary>
    /// First step of buying one grenade or armor with cash. otheritemtype, set by openOtherItem,
    /// picks the item. Both panels' children are hidden first so that only one variant, online or
    /// "_withoutnet", ends up visible.
    /// </summary>
    public void Buy_OtherItem()
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        GameObject buy_other_item_panel = OBWeapon.SWantoBuyOtherItem.transform.Find("Panel").gameObject;
        buy_other_item_panel.transform.Find("Grenade").gameObject.SetActive(false);
        buy_other_item_panel.transform.Find("Armor").gameObject.SetActive(false);
        buy_other_item_panel.transform.Find("Grenade_withoutnet").gameObject.SetActive(false);
        buy_other_item_panel.transform.Find("Armor_withoutnet").gameObject.SetActive(false);


        GameObject shopkeeper_panell = OBWeapon.LOfMondy.transform.Find("Panel").gameObject;
        shopkeeper_panell.transform.Find("Cash").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Medal").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Grenade").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Armor").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Cash_withoutnet").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Medal_withoutnet").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Grenade_withoutnet").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Armor_withoutnet").gameObject.SetActive(false);

        // These are two separate ifs, but otheritemtype holds one value, so at most one runs, and
        // any other value shows nothing.
        if (otheritemtype == "grenade")
        {
            if (PlayerPref.TotalDoller >= OBWeapon.grenadePrice)
            {
                OBWeapon.SWantoBuyOtherItem.SetActive(true);

                if(Application.internetReachability == NetworkReachability.NotReachable)
                {
                    buy_other_item_panel.transform.Find("Grenade_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    buy_other_item_panel.transform.Find("Grenade").gameObject.SetActive(true);
                }

               

            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    shopkeeper_panell.transform.Find("Grenade_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    shopkeeper_panell.transform.Find("Grenade").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }

        if (otheritemtype == "armor")
        {
            if (PlayerPref.TotalDoller >= OBWeapon.ArmorPrice)
            {
                OBWeapon.SWantoBuyOtherItem.SetActive(true);

                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    buy_other_item_panel.transform.Find("Armor_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    buy_other_item_panel.transform.Find("Armor").gameObject.SetActive(true);
                }

                
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    shopkeeper_panell.transform.Find("Armor_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    shopkeeper_panell.transform.Find("Armor").gameObject.SetActive(true);
                }

                OBWeapon.LOfMondy.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Completes a gun purchase. It counts the total from its old to its new value, deducts
    /// GunPrice in the gun's currency, writes "IsGunBuyed"+Gun_Num as 1, unlocks the tile, shows
    /// the upgrade and loadout buttons and switches to the gun's level indicator. There is no
    /// balance check here, so this should only be reachable through the confirmation that Buy_Gun
    /// opens when the balance is enough.
    /// </summary>
    public void YesBuyGun()
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");


        if (OBWeapon.IsBuyedByDoller[Gun_Num])
        {
            animation_number(PlayerPref.TotalDoller,PlayerPref.TotalDoller - OBWeapon.GunPrice[Gun_Num],"shopCashAnaimation");
            PlayerPref.TotalDoller -= OBWeapon.GunPrice[Gun_Num];
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);

            //Show Other button
            WLock[Gun_Num].SetActive(false);
            WPrice[Gun_Num].SetActive(false);
            OBWeapon.Buy.SetActive(false);
            OBWeapon.upgrade.SetActive(true);
            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);
            OBWeapon.SWantoBuyGun.SetActive(false);
            PlayerPrefs.SetInt("IsGunBuyed" + Gun_Num, 1);

            //upgrade
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];

        }
        else
        {
            animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - OBWeapon.GunPrice[Gun_Num], "shopMedalAnaimation");

            PlayerPref.TotalMedal -= OBWeapon.GunPrice[Gun_Num];
            PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);

            //Show Other button
            WLock[Gun_Num].SetActive(false);
            WPrice[Gun_Num].SetActive(false);
            OBWeapon.Buy.SetActive(false);
            OBWeapon.upgrade.SetActive(true);
            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);
            PlayerPrefs.SetInt("IsGunBuyed" + Gun_Num, 1);

            OBWeapon.SWantoBuyGun.SetActive(false);

            //upgrade
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
        }

    }

    /// <summary>
    /// Spends cash and adds one item. The labels are set directly rather than animated. For
    /// example, 250 cash with grenadePrice 100 leaves 150 and raises the "TotalGarnade" count by 1.
    /// </summary>
    public void YesBuyOtherItem()
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
        PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");

        if (otheritemtype == "grenade")
        {
            PlayerPref.TotalDoller -= OBWeapon.grenadePrice;
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString();
            OBWeapon.SWantoBuyOtherItem.SetActive(false);

            PlayerPref.TotalGrenade++;
            PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
            OBWeapon.TxtTotalGarnade.text = PlayerPref.TotalGrenade.ToString();
        }

        if (otheritemtype == "armor")
        {
            PlayerPref.TotalDoller -= OBWeapon.ArmorPrice;
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString();
            OBWeapon.SWantoBuyOtherItem.SetActive(false);

            PlayerPref.TotalArmor++;
            PlayerPrefs.SetInt("TotalArmor", PlayerPref.TotalArmor);
            OBWeapon.TxtTotalArmor.text = PlayerPref.TotalArmor.ToString();
        }
    }

    //OpenLevel
    public void OpenLevel(int missionno)
    {
        // missionno is 1-based, so mission 1 uses LoadingSlder[0]. LevelNo and MissionNo both
        // receive the same number.
        PlayerPref.LevelNo = missionno;
        PlayerPref.MissionNo = missionno;
        PlayerPref.Menu_Loading = OBLevelselection.LoadingSlder[missionno-1];
        OBLevelselection.LoadingSlder[missionno-1].gameObject.SetActive(true);
    }

    // Weapon Upgrade
    public int upgragevalue(int up, int org)
    {
        // Gain per upgrade step, using integer division. For example, an upgraded value of 80 over
        // a base of 50 gives 10, and 81 over 50 also gives 10 because the remainder is dropped.
        return ((up - org) / 3);
    }
    /// <summary>
    /// Type 1 checks cash against upgradePrice at the gun's level, opens SWantoUpgradeGun or the
    /// not-enough panel, and then fills the preview sliders whether or not the balance was enough.
    /// Type 2 checks medals against GunPrice and opens the gun-buy confirmation.
    /// </summary>
    public void WeaponUpgrade(int type)
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

       
            OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)] + "";
        

        GameObject shopkeeper_panell = OBWeapon.LOfMondy.transform.Find("Panel").gameObject;
        shopkeeper_panell.transform.Find("Cash").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Medal").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Grenade").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Armor").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Cash_withoutnet").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Medal_withoutnet").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Grenade_withoutnet").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Armor_withoutnet").gameObject.SetActive(false);

        if (type == 1)
        {
            if (PlayerPref.TotalDoller >= OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)])
            {
                OBWeapon.SWantoUpgradeGun.SetActive(true);
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    shopkeeper_panell.transform.Find("Cash_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    shopkeeper_panell.transform.Find("Cash").gameObject.SetActive(true);
                }

                OBWeapon.LOfMondy.SetActive(true);
            }


            //Slider Weapon
            OBWeapon.slBRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num);
            OBWeapon.slBDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
            OBWeapon.slBAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);


            //Slider Upgrade
            OBWeapon.slBUpgRange.value = OBWeapon.upgRange[Gun_Num] ;
            OBWeapon.slBUpgDamage.value = OBWeapon.upgDamage[Gun_Num] ;
            OBWeapon.slBUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num] ;

            int up_range, up_demage, up_accuracy;
            up_range = upgragevalue(OBWeapon.upgRange[Gun_Num], OBWeapon.range[Gun_Num]);
            up_demage = upgragevalue(OBWeapon.upgDamage[Gun_Num], OBWeapon.damage[Gun_Num]);
            up_accuracy = upgragevalue(OBWeapon.upgAccuracy[Gun_Num], OBWeapon.accuracy[Gun_Num]);

            // The next bonus is the per-step gain times the level plus 1. With a gain of 10, level
            // 0 gives 10 and level 2 gives 30, which lifts a base of 50 to the maximum of 80. This
            // is a total bonus, not an increment on the previous one.
            plus_range = up_range * (PlayerPrefs.GetInt("upgrade" + Gun_Num) + 1);
            plus_demage = up_demage * (PlayerPrefs.GetInt("upgrade" + Gun_Num) + 1);
            plus_accuracy = up_accuracy * (PlayerPrefs.GetInt("upgrade" + Gun_Num) + 1);

            //Slider BPlus = Slider
            OBWeapon.slBPlusRange.value = OBWeapon.range[Gun_Num] + plus_range;
            OBWeapon.slBPlusDamage.value = OBWeapon.damage[Gun_Num] + plus_demage;
            OBWeapon.slBPlusAccuracy.value = OBWeapon.accuracy[Gun_Num] + plus_accuracy;


        }
        else if (type == 2)
        {
            if (PlayerPref.TotalMedal >= OBWeapon.GunPrice[Gun_Num])
            {
                OBWeapon.SWantoBuyGun.SetActive(true);
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    shopkeeper_panell.transform.Find("Medal_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    shopkeeper_panell.transform.Find("Medal").gameObject.SetActive(true);
                }

                OBWeapon.LOfMondy.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Checks the cached TotalMedal, which is not reloaded here, against OtherItemPrice at the
    /// item's level. It opens SWantoUpgradeItem with either its "ADS" or its "ADS_withoutnet"
    /// child, or it opens the not-enough panel.
    /// </summary>
    public void ItemUpgrade()
    {
        GameObject shopkeeper_panell = OBWeapon.LOfMondy.transform.Find("Panel").gameObject;
        shopkeeper_panell.transform.Find("Cash").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Medal").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Grenade").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Armor").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Cash_withoutnet").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Medal_withoutnet").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Grenade_withoutnet").gameObject.SetActive(false);
        shopkeeper_panell.transform.Find("Armor_withoutnet").gameObject.SetActive(false);

        if (PlayerPref.TotalMedal >= OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)])
        {
            OBWeapon.SWantoUpgradeItem.SetActive(true);

            GameObject upgrade_other_item_panel = OBWeapon.SWantoUpgradeItem.transform.Find("Panel").gameObject;
            upgrade_other_item_panel.transform.Find("ADS_withoutnet").gameObject.SetActive(false);
            upgrade_other_item_panel.transform.Find("ADS").gameObject.SetActive(false);

            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                upgrade_other_item_panel.transform.Find("ADS_withoutnet").gameObject.SetActive(true);
            }
            else
            {
                upgrade_other_item_panel.transform.Find("ADS").gameObject.SetActive(true);
            }

           

        }
        else
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                shopkeeper_panell.transform.Find("Medal_withoutnet").gameObject.SetActive(true);
            }
            else
            {
                shopkeeper_panell.transform.Find("Medal").gameObject.SetActive(true);
            }
            OBWeapon.LOfMondy.SetActive(true);
        }
    }
    /// <summary>
    /// Completes an item upgrade. It spends the medal price for the item's current level, raises
    /// that level by 1 and refreshes the button, indicator and prices. For example,
    /// "upgradegrenade" going from 1 to 2 means prices are then read at index 2.
    /// </summary>
    public void YesUpgradeItem()
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)], "shopMedalAnaimation");
        PlayerPref.TotalMedal -= OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)];
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);

        // The price is read and spent before the increment, so the player pays the current level's
        // price.
        int upgr = PlayerPrefs.GetInt("upgrade" + itemtype) + 1;
        PlayerPrefs.SetInt("upgrade" + itemtype, upgr);

        if (PlayerPrefs.GetInt("upgrade" + itemtype) <= 3)
        {
            OBWeapon.ItemUpgrade.SetActive(true);
        }
        else
        {
            OBWeapon.ItemUpgrade.SetActive(false);
        }

        //upgrade
        CurrentUpgradeGun_Level.SetActive(false);

        OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)].SetActive(true);
        CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)];
        OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + itemtype)].ToString();
        OBWeapon.SWantoUpgradeItem.SetActive(false);
        OBWeapon.ItemUpgrade.transform.Find("price").GetComponent<Text>().text = OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)] + "";
    }
    /// <summary>
    /// Type 1 completes a gun upgrade. It fills the preview from the old bonus, stores the plus
    /// values from WeaponUpgrade as the new bonus, refreshes the main sliders, spends upgradePrice
    /// at the old level and then raises the level. Type 2 does nothing.
    /// </summary>
    public void YesUpdrage(int type)
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        if (type == 1)
        {
            OBWeapon.slBRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num);
            OBWeapon.slBDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
            OBWeapon.slBAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);

            OBWeapon.slBUpgRange.value = OBWeapon.upgRange[Gun_Num];
            OBWeapon.slBUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
            OBWeapon.slBUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];

            // The stored bonus is overwritten rather than added to, matching the totals that
            // WeaponUpgrade computes.
            PlayerPrefs.SetInt("PlusRange" + Gun_Num, plus_range);
            PlayerPrefs.SetInt("PlusDamage" + Gun_Num, plus_demage);
            PlayerPrefs.SetInt("PlusAccuracy" + Gun_Num, plus_accuracy);


            OBWeapon.slRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num);
            OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
            OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);

            // The price is read before the increment below, so it is the cost of the level being
            // left.
            animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)], "shopCashAnaimation");
            PlayerPref.TotalDoller -= OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);

            int upgr = PlayerPrefs.GetInt("upgrade" + Gun_Num) + 1;
            PlayerPrefs.SetInt("upgrade" + Gun_Num, upgr);

            if (PlayerPrefs.GetInt("upgrade" + Gun_Num) <= 3)
            {
                OBWeapon.upgrade.SetActive(true);
            }
            else
            {
                OBWeapon.upgrade.SetActive(false);
            }

            //upgrade
            CurrentUpgradeGun_Level.SetActive(false);

            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)] + "";

            OBWeapon.SWantoUpgradeGun.SetActive(false);
        }
        else if (type == 2)
        {

        }
    }

    /// <summary>
    /// Switches the shop to the grenade or armor view. On the first call both item levels are
    /// created at 1. Items index the same CUpdrage and upgradePrice arrays as guns, by their own
    /// level.
    /// </summary>
    public void openOtherItem(string type)
    {
        // Only "upgradegrenade" is tested, but it marks the creation of both item keys.
        if (!PlayerPrefs.HasKey("upgradegrenade"))
        {
            PlayerPrefs.SetInt("upgradegrenade",1);
            PlayerPrefs.SetInt("upgradearmor",1);
        }
        itemtype = type;
        otheritem= type;

        otheritemtype = type;
        if (PlayerPrefs.GetInt("upgrade" + itemtype) <= 3)
        {
            OBWeapon.ItemUpgrade.SetActive(true);
        }
        else
        {
            OBWeapon.ItemUpgrade.SetActive(false);
        }
        OBWeapon.ItemUpgrade.transform.Find("price").GetComponent<Text>().text = OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)] + "";

        //upgrade
        CurrentUpgradeGun_Level.SetActive(false);

        OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)].SetActive(true);
        CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)];
        OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + itemtype)] + "";


        if (type == "grenade")
        {
            CurrentGun.SetActive(false);
            // A fixed label for the grenade view replaces the gun name, and the armor branch sets
            // its own label.
            OBWeapon.TxtGunName.text = "手榴弹";
            OBWeapon.CSliders.SetActive(false);
            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);
            OBWeapon.CArmor.SetActive(false);
            OBWeapon.CGarnade.SetActive(true);
            OBWeapon.BtnOtherItem.SetActive(true);
            OBWeapon.BtnGuns.SetActive(false);
        }

        else if (type == "armor")
        {
            CurrentGun.SetActive(false);
            OBWeapon.TxtGunName.text = "护甲";
            OBWeapon.CSliders.SetActive(false);
            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);
            OBWeapon.CArmor.SetActive(true);
            OBWeapon.CGarnade.SetActive(false);
            OBWeapon.BtnOtherItem.SetActive(true);
            OBWeapon.BtnGuns.SetActive(false);
        }
    }

    // shop
    public void MenutoShop()
    {
        // Only shows the container. Open_Waapon fills its contents.
        OBMenu.Gun_modal.SetActive(true);
    }

    /// <summary>
    /// The menu labels get the cached totals; nothing is reread from PlayerPrefs.
    /// </summary>
    public void ShoptoMenu()
    {
        CurrentGun.SetActive(false);
        OBMenu.Gun_modal.SetActive(false);

        OBMenu.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBMenu.TxtMedal.text = "" + PlayerPref.TotalMedal;
    }
    public void ShoptoStores()
    {
        OBMenu.Gun_modal.SetActive(false);
        CurrentGun.SetActive(false);
    }

    /// <summary>
    /// Builds an Android ACTION_SEND intent of type text/plain with GameName as the subject and
    /// body as the text, then starts it from Unity's current activity. The AndroidJavaClass and
    /// AndroidJavaObject calls only work in an Android player.
    /// </summary>
    public void ShareLink(string body)
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), GameName);

        // Share text
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        // Start the activity
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    //score
    public void MenuToScore()
    {
        // The score screen reads straight from PlayerPrefs, and any missing key shows as 0.
        OBScore.TxtKill.text = "" + PlayerPrefs.GetInt("Total Enemies Kills In All Missions");
        OBScore.TxtHeadshot.text = "" + PlayerPrefs.GetInt("Total HeadShot");
        OBScore.TxtMedal.text = "" + PlayerPrefs.GetInt("TotalMedal");
        OBScore.TxtCash.text = "" + PlayerPrefs.GetInt("TotalDoller");

        float timePlayed = PlayerPrefs.GetFloat("Total Time Played");

        // The seconds are split into whole minutes and a remainder. For example, 125 seconds gives
        // 2 and 5 and is shown as "02:05".
        float min = Mathf.Floor(timePlayed / 60);
        float sec = timePlayed % 60;
        OBScore.TxtTotalTime.text = string.Format("{0:00}:{1:00}", min, sec);
    }

    // Change primary & secondary Gun
    public void Primary()
    {
        // Makes Gun_Num the primary gun. If it was the secondary, the two swap: primary 0,
        // secondary 1 and Gun_Num 1 become primary 1, secondary 0. Otherwise the secondary stays,
        // so Gun_Num 2 gives primary 2, secondary 1. Nothing changes if the gun is already
        // primary.
        int pmGunOld = PlayerPref.primarygun;
        int scGunOld = PlayerPref.secondarygun;
        if (PlayerPref.primarygun != Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;

            // Both old markers are hidden first, and each branch then reactivates the ones that
            // still apply, so a tile ends up with at most one marker.
            WPrimary[pmGunOld].SetActive(false);
            WSeconary[scGunOld].SetActive(false);

            WPrimary[Gun_Num].SetActive(true);
            WSeconary[Gun_Num].SetActive(false);

            if (PlayerPref.secondarygun == Gun_Num)
            {
                PlayerPref.secondarygun = pmGunOld;
                PlayerPrefs.SetInt("Secandary", pmGunOld);
                WSeconary[pmGunOld].SetActive(true);

                PlayerPref.primarygun = Gun_Num;
                PlayerPrefs.SetInt("Primary", Gun_Num);
                WPrimary[scGunOld].SetActive(true);
            }
            else
            {
                WPrimary[pmGunOld].SetActive(false);

                PlayerPref.primarygun = Gun_Num;
                PlayerPrefs.SetInt("Primary", Gun_Num);
                WPrimary[Gun_Num].SetActive(true);
                WSeconary[scGunOld].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Mirror of Primary for the secondary slot. If Gun_Num was the primary, the two swap.
    /// Otherwise only the secondary changes, and nothing happens if the gun is already secondary.
    /// </summary>
    public void Secondary()
    {
        int pmGunOld = PlayerPref.primarygun;
        int scGunOld = PlayerPref.secondarygun;
        if (PlayerPref.secondarygun != Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;

            WPrimary[pmGunOld].SetActive(false);
            WSeconary[scGunOld].SetActive(false);

            WPrimary[Gun_Num].SetActive(false);
            WSeconary[Gun_Num].SetActive(true);

            if (PlayerPref.primarygun == Gun_Num)
            {
                PlayerPref.primarygun = scGunOld;
                PlayerPrefs.SetInt("Primary", scGunOld);
                WPrimary[scGunOld].SetActive(true);

                PlayerPref.secondarygun = Gun_Num;
                PlayerPrefs.SetInt("Secandary", Gun_Num);
                WSeconary[pmGunOld].SetActive(true);
            }
            else
            {
                WSeconary[scGunOld].SetActive(false);
                PlayerPref.secondarygun = Gun_Num;
                PlayerPrefs.SetInt("Secandary", Gun_Num);

                WSeconary[Gun_Num].SetActive(true);
                WPrimary[pmGunOld].SetActive(true);
            }        
        }
    }


    /// <summary>
    /// Pushes the cached totals into every currency label on the menu, quest, store and shop
    /// screens without reading PlayerPrefs.
    /// </summary>
    public void ResetDoler()
    {
        OBMenu.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBMenu.TxtMedal.text = "" + PlayerPref.TotalMedal;

        OBQuest.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBQuest.TxtMedal.text = "" + PlayerPref.TotalMedal;

        OBStore.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBStore.TxtMedal.text = "" + PlayerPref.TotalMedal;

        OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString();
        OBWeapon.TxtTotalMedal.text = PlayerPref.TotalMedal.ToString();
        OBWeapon.TxtTotalArmor.text = PlayerPref.TotalArmor.ToString();
        OBWeapon.TxtTotalGarnade.text = PlayerPref.TotalGrenade.ToString();
    }

    /// <summary>
    /// Reads the task number and medal reward from the values of gm's "No" and "Price" Slider
    /// children, truncated to int. It then marks "TaskCompleted"+n, adds the reward with a count
    /// animation and decrements PlayerPref.TotalQuest.
    /// </summary>
    public void QuestTaskComplete(GameObject gm)
    {
        int taskNo = (int)gm.transform.Find("No").GetComponent<Slider>().value;
        PlayerPrefs.SetInt("TaskCompleted" + taskNo, 1);

        int PriceMedal = (int)gm.transform.Find("Price").GetComponent<Slider>().value;

        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        animation_number(PlayerPref.TotalMedal,PlayerPref.TotalMedal + PriceMedal, "questmadal");

        PlayerPref.TotalMedal += PriceMedal;


        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
        OBQuest.TxtCash.text = "" + PlayerPref.TotalDoller;

        // Stores minus ten times the task number, so task 3 stores -30.
        PlayerPrefs.SetInt("Temp_percentage =" + taskNo, -10 * taskNo);

        PlayerPref.TotalQuest--;

        // The "00" format pads to two digits, so 5 shows as "05".
        TextTotalQuest.text = PlayerPref.TotalQuest.ToString("00") + "";
    }

    /// <summary>
    /// Tweens a displayed number with iTween.ValueTo. On each update iTween calls the method named
    /// by updatefunction on this GameObject with the current value, and at the end it calls
    /// stopsound. The duration comes from the size of the change: 100 gives 1 second, 250 gives
    /// 0.5, 3 gives 0.3 and 0 gives 0.
    /// </summary>
    public void animation_number(int from_value,int to_value ,string updatefunction)
    {
        int number = 10;
        if (from_value < to_value)
        {
            number = to_value - from_value;
        }
        else
        {
            number = from_value - to_value;
        }
        counting.Play();
        float speed = 0;
        // The time per unit shrinks as the change grows, keeping durations short. For example, 10
        // gives 0.8 seconds, 15 gives 0.75, 50 gives 1.0 and 500 gives 1.0.
        if (number <= 5)
        {
            speed = number*0.1f;

        }
        else if (number > 5 && number <= 10)
        {
            speed = number * 0.08f;
        }
        else if (number > 10 && number <= 15)
        {
            speed = number * 0.05f;
        }
        else if (number > 15 && number <= 50)
        {
            speed = number * 0.02f;
        }
        else if (number > 50 && number <= 100)
        {
            speed = number * 0.01f;
        }
        else if (number > 100 && number <= 200)
        {
            speed = number * 0.005f;
        }
        else if (number > 200)
        {
            speed = number * 0.002f;
        }
        iTween.ValueTo(gameObject, iTween.Hash("from", from_value, "to", to_value, "time", speed, "onupdate", updatefunction, "oncomplete","stopsound"));
    }

    /// <summary>
    /// iTween callback for quest rewards. The float value is truncated for display, and QuestMedalA
    /// is called on the MM_Animation component, which must be on this same GameObject.
    /// </summary>
    void questmadal(float newvalue)
    {
        OBQuest.TxtMedal.text = ((int)newvalue) + "";
        GetComponent<MM_Animation>().QuestMedalA();
    }


    /// <summary>
    /// iTween callback for cash changes in the shop. It truncates the value into the shop's cash
    /// label and calls ShopCashA on MM_Animation.
    /// </summary>
    void shopCashAnaimation(float newvalue)
    {
        OBWeapon.TxtTotalDaller.text = ((int)newvalue) + "";
        GetComponent<MM_Animation>().ShopCashA();

    }

    /// <summary>
    /// iTween callback for medal changes in the shop. It truncates the value into the shop's medal
    /// label and calls ShopMedalA on MM_Animation.
    /// </summary>
    void shopMedalAnaimation(float newvalue)
    {
        OBWeapon.TxtTotalMedal.text = ((int)newvalue) + "";
        GetComponent<MM_Animation>().ShopMedalA();
    }

    /// <summary>
    /// Named as the oncomplete callback in animation_number, so the counting sound ends when the
    /// tween does.
    /// </summary>
    void stopsound()
    {
        counting.Stop();
    }
}
