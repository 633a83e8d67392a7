/*
 * Drives a menu screen that pages through level buttons and cycles through shop cars. Progress
 * lives in PlayerPrefs: "Total_unlock_levels" holds how many levels are open, "total_coin" the
 * coin balance, and "is_car_buyed" plus a car index marks a car owned when it is 1. Start draws
 * the current page and selected car, the paging and car buttons redraw the same widgets from the
 * static indices, and Btn_buy spends coins and records ownership.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    public Text[] Text_levelno;
    public GameObject[] lock_;
    /// <summary>
    /// Page index of the level grid. Being static, it survives scene reloads in the same run, so
    /// Start reopens the last page viewed; the paging buttons keep it between 0 and 10.
    /// </summary>
    static int portion_no = 0;

    public Slider level_slider; 
    public GameObject[] Cars;
    public Image car_name_img;
    public Sprite[] car_name_sprite;
    public Image car_price_img;
    public Sprite[] car_price_sprite;

    [Space(20f)]
    [Header("GUI Animation")]
    public Canvas m_Canvas;
    /// <summary>
    /// Copy of "Total_unlock_levels" read in Start; the paging methods compare against it, so they
    /// depend on Start having run first.
    /// </summary>
    int total_level_unlock;
    public Sprite[] img_target_object;
    public GameObject[] Level_target;
    /// <summary>
    /// Selected car index, shared by Cars, car_name_sprite, car_price_sprite, car_price, power,
    /// speed and defence, so those arrays must line up by index.
    /// </summary>
    public static int carmodel = 0;

    bool is_car_buyed;
    [Space(20f)]
    [Header("Shop")]
    public int[] car_price;
    public Image btn_play_car;
    public Sprite[] btn_play_car_img;
    public Image btn_buy_car;
    public Sprite[] btn_buy_car_img;
    public int[] power;
    public int[] speed;
    public int[] defence;
    public Slider sliderPower;
    public Slider sliderspeed;
    public Slider sliderdefence;
    public GameObject locks;
    public Text Total_coins;

    public Toggle toggle_sound;
    public Sprite music;
    public Image img;

    void Start()
    {
        StartCoroutine(Playbtn());

        // On a first run the key is missing, so one level is seeded as unlocked.
        if (!PlayerPrefs.HasKey("Total_unlock_levels"))
        {
            PlayerPrefs.SetInt("Total_unlock_levels", 1);
        }
        total_level_unlock = PlayerPrefs.GetInt("Total_unlock_levels");
        int i = 0;
        //unlock level


        for (i = 0; i < Text_levelno.Length; i++)
        {
            // Slot i on page p shows global level i + 1 + p * slots; with 10 slots on page 2, slot
            // 0 shows 21.
            Text_levelno[i].text = "" + (i + 1 + portion_no * (Text_levelno.Length));

            // A zero-based level index at or past the unlocked count shows the lock instead of the
            // number. With 23 unlocked on page 2 of 10 slots, slot 2 (index 22, level 23) is open
            // and slot 3 (index 23) is locked.
            if ((portion_no * Text_levelno.Length + i) >= (total_level_unlock))
            {
                lock_[i].SetActive(true);
                Text_levelno[i].gameObject.SetActive(false);
            }
            else
            {
                lock_[i].SetActive(false);
                Text_levelno[i].gameObject.SetActive(true);
            }
        }// for loop
        // Car 0 is marked owned on every start, so it never shows as locked.
        PlayerPrefs.SetInt("is_car_buyed" + 0, 1);
        
        car_name_img.sprite = car_name_sprite[carmodel];
        if (PlayerPrefs.GetInt("is_car_buyed" + carmodel) == 0)
        {
            is_car_buyed = false;
            btn_play_car.sprite = btn_play_car_img[1];
            btn_buy_car.sprite = btn_buy_car_img[0];
            car_price_img.sprite = car_price_sprite[carmodel];
            locks.SetActive(true);
        }
        else
        {
            
            
            is_car_buyed = true;
            btn_play_car.sprite = btn_play_car_img[0];
            btn_buy_car.sprite = btn_buy_car_img[1];
            // Owned car 0 keeps price sprite 0 while other owned cars show sprite 6, so
            // car_price_sprite needs at least seven entries.
            car_price_img.sprite = car_price_sprite[carmodel > 0 ? 6 : 0];
            locks.SetActive(false);
        }

        Total_coins.text = "" + PlayerPrefs.GetInt("total_coin");
        sliderPower.value =power[carmodel];
        sliderspeed.value = speed[carmodel];
        sliderdefence.value = defence[carmodel];
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    IEnumerator Playbtn()
    {
        yield return new WaitForSeconds(0.5f);
    }
    public void btn_leveltomainmenu()
    {
    }
    public void btn_shoptomainmenu()
    {
    }
    void Awake()
    {
        if (this.enabled)
        {
        }
    }
    public void Btn_Next_level()
    {
        // Paging stops at 10, giving eleven pages, and the slider runs from 0 to 1 in steps of
        // 0.1.
        if (portion_no < 10)
        {
            portion_no++;
        }
        level_slider.value = portion_no * 0.1f;
        for (int i = 0; i < Text_levelno.Length; i++)
        {
            Text_levelno[i].text = "" + (i + 1 + portion_no * (Text_levelno.Length));
            if ((portion_no * Text_levelno.Length + i) >= (total_level_unlock))
            {
                lock_[i].SetActive(true);
                Text_levelno[i].gameObject.SetActive(false);
            }
            else
            {
                lock_[i].SetActive(false);
                Text_levelno[i].gameObject.SetActive(true);
            }
        }
    }
    public void Btn_Back_level()
    {
        // Stops at page 0, then redraws labels and locks with the same rule as Start.
        if (portion_no > 0)
        {
            portion_no--;
        }
        level_slider.value = portion_no * 0.1f;
        for (int i = 0; i < Text_levelno.Length; i++)
        {
            Text_levelno[i].text = "" + (i + 1 + portion_no * (Text_levelno.Length));
            if ((portion_no * Text_levelno.Length + i) >= (total_level_unlock))
            {
                lock_[i].SetActive(true);
                Text_levelno[i].gameObject.SetActive(false);
            }
            else
            {
                lock_[i].SetActive(false);
                Text_levelno[i].gameObject.SetActive(true);
            }
        }
    }
    public void Btn_m_play()
    {
    }
    public void Level_nmbr(int levelnmbr)
    {
    }
    IEnumerator lackofmoneys()
    {
        yield return new WaitForSeconds(1f);
    }
    public void Btn_car_next()
    {
        // Moving past the last car wraps to car 0.
        if (carmodel < Cars.Length-1)
        {
            carmodel++;
        }

        else
        {
            carmodel = 0;
        }
        car_name_img.sprite = car_name_sprite[carmodel];
        sliderPower.value = power[carmodel];
        sliderspeed.value = speed[carmodel];
        sliderdefence.value = defence[carmodel];
        // A missing ownership key reads as 0, so a car never bought shows locked with its price.
        if (PlayerPrefs.GetInt("is_car_buyed" + carmodel)==0)
        {

            is_car_buyed = false;
            btn_play_car.sprite = btn_play_car_img[1];
            btn_buy_car.sprite = btn_buy_car_img[0];
            car_price_img.sprite = car_price_sprite[carmodel];
            locks.SetActive(true);
        }
        else
        {
            is_car_buyed = true;
            btn_play_car.sprite = btn_play_car_img[0];
            btn_buy_car.sprite = btn_buy_car_img[1];
            car_price_img.sprite = car_price_sprite[6];
            locks.SetActive(false);
        }
    }
    public void Btn_car_back()
    {
        if (carmodel > 0)
        {
            carmodel--;
        }
        else
        {
            // Moving back from car 0 wraps to the last car.
            carmodel = Cars.Length-1;
        }
        car_name_img.sprite = car_name_sprite[carmodel];
        car_price_img.sprite = car_price_sprite[carmodel];
        sliderPower.value = power[carmodel];
        sliderspeed.value = speed[carmodel];
        sliderdefence.value = defence[carmodel];
        if (PlayerPrefs.GetInt("is_car_buyed" + carmodel) == 0)
        {
            is_car_buyed = false;
            btn_play_car.sprite = btn_play_car_img[1];
            btn_buy_car.sprite = btn_buy_car_img[0];
            car_price_img.sprite = car_price_sprite[carmodel];
            locks.SetActive(true);
        }
        else
        {
            is_car_buyed = true;
            btn_play_car.sprite = btn_play_car_img[0];
            btn_buy_car.sprite = btn_buy_car_img[1];
            if (carmodel > 0)
            {
                car_price_img.sprite = car_price_sprite[6];
            }
            else
            {
                car_price_img.sprite = car_price_sprite[0];
            }
            locks.SetActive(false);
        }
    }
    public void Btn_buy()
    {
        Total_coins.text ="" +PlayerPrefs.GetInt("total_coin");
        // Nothing happens when the selected car is already owned.
        if (!is_car_buyed)
        {
            // The balance must cover the price: a 500-coin car with 700 coins leaves 200 saved
            // back to "total_coin". Otherwise lackofmoneys is started.
            if (PlayerPrefs.GetInt("total_coin") >= car_price[carmodel])
            {

                int remain = (PlayerPrefs.GetInt("total_coin")-car_price[carmodel]);
                PlayerPrefs.SetInt("total_coin", remain);
                Total_coins.text = "" + PlayerPrefs.GetInt("total_coin");
                is_car_buyed = true;               
                car_price_img.sprite = car_price_sprite[6];
                is_car_buyed = true;
                btn_play_car.sprite = btn_play_car_img[0];
                btn_buy_car.sprite = btn_buy_car_img[1];
                locks.SetActive(false);
                // Ownership is saved under the car's index, so later visits and Start show the car
                // as owned.
                PlayerPrefs.SetInt("is_car_buyed" + carmodel, 1);
            }

            else
            {
                StartCoroutine(lackofmoneys());
            }
        }
    }
    public void soundonoff()
    {
        // Sets the global listener volume, muting or restoring all audio at once.
        if (toggle_sound.isOn)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }
}
