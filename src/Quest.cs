/*
 * Builds the quest list's text and progress and shows it, ordered by progress. Start writes each
 * quest's task text from Target, reads lifetime counters from PlayerPrefs, and for every quest not
 * marked completed stores a progress percentage under a per-index key. It then walks its child
 * rows in name order, pairs each with a QuestItem, counts unfinished quests at 100% or more into
 * PlayerPref.TotalQuest, sorts the items and has LogItems fill the rows. resetQuest repeats the
 * row pass without recomputing progress, giving completed quests -10 so they show as done.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// One row's data. No is the quest index into QuestTask, Target and medal, and it stays with the
/// item after sorting.
/// </summary>
public class QuestItem
{
	public int No {get;set;}
	/// <summary>
	/// Progress in percent. It is not capped for counter-based quests, and -10 marks a completed
	/// quest in resetQuest.
	/// </summary>
	public int Percentage { get; set; }
	public int Original_Percentage { get; set; }
	public int medal  { get; set; }
	public string Task  { get; set; }

}
public class Quest : MonoBehaviour {

	/// <summary>
	/// Rebuilt on each Start and resetQuest, then replaced by a copy sorted by descending
	/// Percentage.
	/// </summary>
	public List<QuestItem> items = new List<QuestItem>();
	/// <summary>
	/// Row objects in child order. This list is never sorted, so LogItems writes the i-th sorted
	/// item into the i-th row.
	/// </summary>
	public List<GameObject> quest = new List<GameObject>();
	public List<Text> TxtTarget = new List<Text>();

	private List<int> percentage_acievement = new List<int>();

	public int[] Percentage_accievemetn;
	public int[] medal;
	public string[] QuestTask;
	public int[] Target;
	public bool isRestData = true;
	/// <summary>
	/// Both the number of rows matched so far and the index of the next quest expected.
	/// </summary>
	private int totalquest;
	public Text TextTotalQuest;

	/// <summary>
	/// Needs Target and medal to hold at least 100 entries, and QuestTask at least as many entries
	/// as there are matching rows, or indexing throws.
	/// </summary>
	void Start () {

		// Every index from 0 to 99 gets a text below. The last digit picks the kind, and indices 5
		// to 7 switch kind from 55 onward.
		QuestTask = new string[100];

		QuestTask [0] = "击杀 " + this.Target [0] + " 个敌人";
		QuestTask [10] = "击杀 " + this.Target [10] + " 个敌人";
		QuestTask [20] = "击杀 " + this.Target [20] + " 个敌人";
		QuestTask [30] = "击杀 " + this.Target [30] + " 个敌人";
		QuestTask [40] = "击杀 " + this.Target [40] + " 个敌人";
		QuestTask [50] = "击杀 " + this.Target [50] + " 个敌人";
		QuestTask [60] = "击杀 " + this.Target [60] + " 个敌人";
		QuestTask [70] = "击杀 " + this.Target [70] + " 个敌人";
		QuestTask [80] = "击杀 " + this.Target [80] + " 个敌人";
		QuestTask [90] = "击杀 " + this.Target [90] + " 个敌人";

		QuestTask [1] = "忠诚奖励（ " + this.Target [1] + " 分钟）";
		QuestTask [11] = "忠诚奖励（ " + this.Target [11] + " 分钟）";
		QuestTask [21] = "忠诚奖励（ " + this.Target [21] + " 分钟）";
		QuestTask [31] = "忠诚奖励（ " + this.Target [31] + " 分钟）";
		QuestTask [41] = "忠诚奖励（ " + this.Target [41] + " 分钟）";
		QuestTask [51] = "忠诚奖励（ " + this.Target [51] + " 分钟）";
		QuestTask [61] = "忠诚奖励（ " + this.Target [61] + " 分钟）";
		QuestTask [71] = "忠诚奖励（ " + this.Target [71] + " 分钟）";
		QuestTask [81] = "忠诚奖励（ " + this.Target [81] + " 分钟）";
		QuestTask [91] = "忠诚奖励（ " + this.Target [91] + " 分钟）";

		QuestTask [2] = "完成关卡 1";
		QuestTask [12] = "完成关卡 2";
		QuestTask [22] = "完成关卡 3";
		QuestTask [32] = "完成关卡 4";
		QuestTask [42] = "完成关卡 5";
		QuestTask [52] = "完成关卡 6";
		QuestTask [62] = "完成关卡 7";
		QuestTask [72] = "完成关卡 8";
		QuestTask [82] = "完成关卡 9";
		QuestTask [92] = "完成关卡 10";



		QuestTask [3] =this.Target [3] +" 次爆头击杀";
		QuestTask [13] =this.Target [13] +" 次爆头击杀";
		QuestTask [23] =this.Target [23] +" 次爆头击杀";
		QuestTask [33] =this.Target [33] +" 次爆头击杀";
		QuestTask [43] =this.Target [43] +" 次爆头击杀";
		QuestTask [53] =this.Target [53] +" 次爆头击杀";
		QuestTask [63] =this.Target [63] +" 次爆头击杀";
		QuestTask [73] =this.Target [73] +" 次爆头击杀";
		QuestTask [83] =this.Target [83] +" 次爆头击杀";
		QuestTask [93] =this.Target [93] +" 次爆头击杀";

		QuestTask [4] = "使用狙击枪进行 [" + this.Target [4] + "] 次击杀";
		QuestTask [14] = "使用狙击枪进行 [" + this.Target [14] + "] 次击杀";
		QuestTask [24] = "使用狙击枪进行 [" + this.Target [24] + "] 次击杀";
		QuestTask [34] = "使用狙击枪进行 [" + this.Target [34] + "] 次击杀";
		QuestTask [44] = "使用狙击枪进行 [" + this.Target [44] + "] 次击杀";
		QuestTask [54] = "使用狙击枪进行 [" + this.Target [54] + "] 次击杀";
		QuestTask [64] = "使用狙击枪进行 [" + this.Target [64] + "] 次击杀";
		QuestTask [74] = "使用狙击枪进行 [" + this.Target [74] + "] 次击杀";
		QuestTask [84] = "使用狙击枪进行 [" + this.Target [84] + "] 次击杀";
		QuestTask [94] = "使用狙击枪进行 [" + this.Target [94] + "] 次击杀";

		QuestTask [5] = "使用猎枪进行 [" + this.Target [5] + "] 次击杀";
		QuestTask [15] = "使用猎枪进行 [" + this.Target [15] + "] 次击杀";
		QuestTask [25] = "使用猎枪进行 [" + this.Target [25] + "] 次击杀";
		QuestTask [35] = "使用猎枪进行 [" + this.Target [35] + "] 次击杀";
		QuestTask [45] =  "使用猎枪进行 [" + this.Target [45] + "] 次击杀";

		QuestTask [55] = "使用M4进行 [" + this.Target [55] + "] 次击杀";
		QuestTask [65] =  "使用M4进行 [" + this.Target [65] + "] 次击杀";
		QuestTask [75] ="使用M4进行 [" + this.Target [75] + "] 次击杀";
		QuestTask [85] =  "使用M4进行 [" + this.Target [85] + "] 次击杀";
		QuestTask [95] = "使用M4进行 [" + this.Target [95] + "] 次击杀";

		QuestTask [6] = "使用AK-47进行 [" + this.Target [6] + "] 次击杀";
		QuestTask [16] = "使用AK-47进行 [" + this.Target [16] + "] 次击杀";
		QuestTask [26] = "使用AK-47进行 [" + this.Target [26] + "] 次击杀";
		QuestTask [36] = "使用AK-47进行 [" + this.Target [36] + "] 次击杀";
		QuestTask [46] = "使用AK-47进行 [" + this.Target [46] + "] 次击杀";

		QuestTask [56] = "使用M9进行 [" + this.Target [56] + "] 次击杀";
		QuestTask [66] = "使用M9进行 [" + this.Target [66] + "] 次击杀";
		QuestTask [76] ="使用M9进行 [" + this.Target [76] + "] 次击杀";
		QuestTask [86] = "使用M9进行 [" + this.Target [86] + "] 次击杀";
		QuestTask [96] ="使用M9进行 [" + this.Target [96] + "] 次击杀";

		QuestTask [7] ="使用MP5进行 [" + this.Target [7] + "] 次击杀";
		QuestTask [17] = "使用MP5进行 [" + this.Target [17] + "] 次击杀";
		QuestTask [27] = "使用MP5进行 [" + this.Target [27] + "] 次击杀";
		QuestTask [37] ="使用MP5进行 [" + this.Target [37] + "] 次击杀";
		QuestTask [47] ="使用MP5进行 [" + this.Target [47] + "] 次击杀";

		QuestTask [57] = "使用FNP-90进行 [" + this.Target [57] + "] 次击杀";
		QuestTask [67] = "使用FNP-90进行 [" + this.Target [67] + "] 次击杀";
		QuestTask [77] ="使用FNP-90进行 [" + this.Target [77] + "] 次击杀";
		QuestTask [87] = "使用FNP-90进行 [" + this.Target [87] + "] 次击杀";
		QuestTask [97] = "使用FNP-90进行 [" + this.Target [97] + "] 次击杀";

		QuestTask [8] = "完成关卡 11";
		QuestTask [18] = "完成关卡 12";
		QuestTask [28] = "完成关卡 13";
		QuestTask [38] = "完成关卡 14";
		QuestTask [48] = "完成关卡 15";
		QuestTask [58] = "完成关卡 16";
		QuestTask [68] = "完成关卡 17";
		QuestTask [78] = "完成关卡 18";
		QuestTask [88] = "完成关卡 19";
		QuestTask [98] = "完成关卡 20";



		QuestTask [9] = "距离射击 （"+this.Target [9] +"米）";
		QuestTask [19] = "距离射击 （"+this.Target [19] +"米）";
		QuestTask [29] = "距离射击 （"+this.Target [29] +"米）";
		QuestTask [39] = "距离射击 （"+this.Target [39] +"米）";
		QuestTask [49] = "距离射击 （"+this.Target [49] +"米）";
		QuestTask [59] = "距离射击 （"+this.Target [59] +"米）";
		QuestTask [69] = "距离射击 （"+this.Target [69] +"米）";
		QuestTask [79] = "距离射击 （"+this.Target [79] +"米）";
		QuestTask [89] = "距离射击 （"+this.Target [89] +"米）";
		QuestTask [99] = "距离射击 （"+this.Target [99] +"米）";

		// Lifetime counters kept in PlayerPrefs. A missing key reads as 0, so a fresh install
		// starts every quest at 0%.
		int total_kills = PlayerPrefs.GetInt ("Total Enemies Kills In All Missions");
		int headshot = PlayerPrefs.GetInt("Total HeadShot");
		float playtime = PlayerPrefs.GetFloat ("Total Time Played");
		int total_enimies_sniper = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon Sniper");
		int total_enimies_m4 = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon M4");
		int total_enimies_ak47 = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon AK47");
		int total_enimies_shotgun = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon Shotgun");
		int total_enimies_M1911 = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon M1911");
		int total_enimies_MP5 = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon MP5");
		int total_enimies_FNP90 = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon FNP");
		int total_enimies_distance_shot = PlayerPrefs.GetInt ("Total Distance Shot");
		// Seconds to whole minutes, for example 1530 seconds gives 25.
		float time_played = Mathf.Floor (playtime / 60);
		int percentage;

		// Each kind recomputes only while "TaskCompleted"+i is 0. A completed quest keeps whatever
		// percentage was stored before.
		for (int i = 0; i < QuestTask.Length; i++) {
			if (i == 0 || i == 10 || i == 20 || i == 30 || i == 40 || i == 50 || i == 60 || i == 70 || i == 80 || i == 90) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					if (Target [i] != 0) {
						// Integer percentage with no cap. With Target[0] = 10 and 7 kills this
						// stores 70, and with 25 kills it stores 250.
						percentage = total_kills * 100 / Target [i];
					} else {
						percentage = 0;
					}
					PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
				}
			}
			if (i == 1 || i == 11 || i == 21 || i == 31 || i == 41 || i == 51 || i == 61 || i == 71 || i == 81 || i == 91) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					if (Target [i] != 0) {
						// Minutes against the target. With 25 minutes and a target of 10 this
						// stores 250.
						percentage = (int)(time_played * 100 / Target [i]);
					} else {
						percentage = 0;
					}
					PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
				}
			}
			if (i == 2 || i == 12 || i == 22 || i == 32 || i == 42 || i == 52 || i == 62 || i == 72 || i == 82 || i == 92) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					// Mission number from the index, for example i = 32 gives 32/10+1 = 4. The
					// second key has a space before the number, the first has none.
					int Total_enemies = PlayerPrefs.GetInt ("Total Enemies Kill In Mission" + ((i / 10) + 1));
					int target_enemy = PlayerPrefs.GetInt ("Total Enemy In Mission " + ((i / 10) + 1));


					// With no enemy total recorded, nothing is written and the earlier stored
					// percentage stays.
					if (target_enemy != 0) {
						percentage = Total_enemies * 100 / target_enemy;
						// Capped at 100 so a mission reads at most complete.
						percentage = Mathf.Clamp (percentage, -10, 100);
						PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
					}
				}

			}
			if (i == 8 || i == 18 || i == 28 || i == 38 || i == 48 || i == 58 || i == 68 || i == 78 || i == 88 || i == 98) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					// Missions 11 to 20, for example i = 18 gives 1+1+10 = 12.
					int Total_enemies = PlayerPrefs.GetInt ("Total Enemies Kill In Mission" + ((i / 10) + 1 + 10));
					int target_enemy = PlayerPrefs.GetInt ("Total Enemy In Mission " + ((i / 10) + 1 + 10));
					if (target_enemy != 0) {
						percentage = Total_enemies * 100 / target_enemy;
						percentage = Mathf.Clamp (percentage, -10, 100);
						PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
					}
				}

			}
			if (i == 3 || i == 13 || i == 23 || i == 33 || i == 43 || i == 53 || i == 63 || i == 73 || i == 83 || i == 93) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					if (Target [i] != 0) {
						percentage = headshot * 100 / Target [i];
					}else{
						percentage = 0;
					}
					PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
				}

			}
			if (i == 4 || i == 14 || i == 24 || i == 34 || i == 44 || i == 54 || i == 64 || i == 74 || i == 84 || i == 94) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					if (Target [i] != 0) {
						percentage = total_enimies_sniper * 100 / Target [i];
					} else {
						percentage = 0;
					}
					PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
				}

			}

			// Indices 5 to 47 in this group read the shotgun counter. 55 to 95 read the M4 counter
			// below.
			if (i == 5 || i == 15 || i == 25 || i == 35 || i == 45) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					if (Target [i] != 0) {
						percentage = total_enimies_shotgun * 100 / Target [i];
					} else {
						percentage = 0;
					}
					PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
				}

			}
			if (i == 55 || i == 65 || i == 75 || i == 85 || i == 95) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					if (Target [i] != 0) {
						percentage = total_enimies_m4 * 100 / Target [i];
					} else {
						percentage = 0;
					}
					PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
				}

			}

			if (i == 6 || i == 16 || i == 26 || i == 36 || i == 46) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					if (Target [i] != 0) {
						percentage = total_enimies_ak47 * 100 / Target [i];
					} else {
						percentage = 0;
					}
					PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
				}

			}
			// These indices use the "M1911" kill counter.
			if (i == 56 || i == 66 || i == 76 || i == 86 || i == 96) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					if (Target [i] != 0) {
						percentage = total_enimies_M1911 * 100 / Target [i];
					} else {
						percentage = 0;
					}
					PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
				}

			}
			if (i == 7 || i == 17 || i == 27 || i == 37 || i == 47) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					if (Target [i] != 0) {
						percentage = total_enimies_MP5 * 100 / Target [i];
					} else {
						percentage = 0;
					}
					PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
				}
			}
			if (i == 57 || i == 67 || i == 77 || i == 87 || i == 97) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					if (Target [i] != 0) {
						percentage = total_enimies_FNP90 * 100 / Target [i];
					} else {
						percentage = 0;
					}
					PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
				}
			}
			if (i == 9 || i == 19 || i == 29 || i == 39 || i == 49 || i == 59 || i == 69 || i == 79 || i == 89 || i == 99) {
				if (PlayerPrefs.GetInt ("TaskCompleted" + i) == 0) {
					if (Target [i] != 0) {
						percentage = total_enimies_distance_shot * 100 / Target [i];

					} else {
						percentage = 0;
					}
					PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);

				}

			}

		}
		// Clears the lists so a repeated call doesn't duplicate rows.
		items.RemoveRange (0, items.Count);
		quest.Clear ();
		totalquest = 0;
		// Recounted from zero, covering only unfinished quests whose stored percentage has reached
		// 100.
		PlayerPref.TotalQuest = 0;
		int per;
		// Rows must come in child order "quest1 (1)", "quest1 (2)" and so on. A child whose number
		// isn't the next one expected is skipped, and so are all later rows once the sequence
		// breaks.
		foreach (Transform gm in transform) {
			if (gm.name == "quest1 (" + (totalquest + 1) + ")") {
				// Both branches read the stored percentage. Only the unfinished branch can add to
				// the claimable count.
				if (PlayerPrefs.GetInt ("TaskCompleted" + totalquest) == 0) {
					per = PlayerPrefs.GetInt ("Temp_percentage =" + totalquest);

					if (per >= 100) {
						PlayerPref.TotalQuest++;
					}
				} else {
					per = PlayerPrefs.GetInt ("Temp_percentage =" + totalquest);
				}
				this.quest.Add (gm.gameObject);
				this.items.Add (new QuestItem { No = totalquest, Percentage = per, Task = QuestTask [totalquest],medal=medal[totalquest] });
				totalquest++;
			}

		}


		// Descending, so claimable quests (100 or more) come first.
		items = items.OrderByDescending (w => w.Percentage).ToList ();
		LogItems ("Sorted");

		// Two digits, for example 3 shows as "03".
		TextTotalQuest.text = PlayerPref.TotalQuest.ToString ("00")+string.Empty;

	}
	/// <summary>
	/// Rebuilds the rows from stored percentages without recomputing them or PlayerPref.TotalQuest.
	/// It needs QuestTask, which Start builds, so it must not run before Start.
	/// </summary>
	public void resetQuest(){
		
		items.RemoveRange (0, items.Count);
		quest.Clear ();
		totalquest = 0;
		int per ;
		foreach (Transform gm in transform) {
			if (gm.name == "quest1 (" + (totalquest + 1) + ")") {
				if (PlayerPrefs.GetInt ("TaskCompleted" + totalquest) == 0) {
					per = PlayerPrefs.GetInt ("Temp_percentage =" + totalquest);
				} else {
					// -10 sorts below any unfinished quest and makes LogItems show the completed
					// state.
					per = -10;
				}
				this.quest.Add (gm.gameObject);
				this.items.Add (new QuestItem { No = totalquest, Percentage = per, Task = QuestTask [totalquest],medal=medal[totalquest] });
				totalquest++;
			}
		
		}




		// Completed quests, at -10, sink to the bottom.
		items = items.OrderByDescending (w => w.Percentage).ToList ();
		LogItems ("Sorted");

		TextTotalQuest.text = PlayerPref.TotalQuest.ToString ("00")+string.Empty;
	}

	/// <summary>
	/// The title argument isn't used. Needs quest to hold at least items.Count rows and each row to
	/// have the child names below, or Find returns null and the call throws.
	/// </summary>
	private void LogItems(string title)
	{
		// Every row is first reset to the in-progress look, then switched by its percentage.
		for (int i = 0; i < items.Count; i++) {
			quest [i].gameObject.transform.Find ("slider_percentage").gameObject.SetActive (true);
			quest [i].gameObject.transform.Find ("Txt_percent").gameObject.SetActive (true);
			quest [i].gameObject.transform.Find ("Completed").gameObject.SetActive (false);
			quest [i].gameObject.transform.Find ("GOOD").gameObject.SetActive (false);
			quest [i].gameObject.transform.Find ("Text_medal").gameObject.SetActive (true);
			quest [i].gameObject.transform.Find ("Claim").gameObject.SetActive (false);
			quest [i].gameObject.transform.Find ("Txt_percent").GetComponent<Text> ().text = items [i].Percentage + "%";
			quest [i].gameObject.transform.Find ("Text_medal").GetComponent<Text> ().text = "+" + items [i].medal;

			quest [i].gameObject.transform.Find ("Text").GetComponent<Text> ().text = "奖励";
			Transform gm =quest [i].gameObject.transform.Find ("Claim");
			// Stores the quest index and medal reward in hidden sliders under Claim, so the claim
			// button can read which quest it pays for.
			gm.gameObject.transform.Find ("No").GetComponent<Slider> ().value =items[i].No;

			gm.gameObject.transform.Find ("Text").GetComponent<Text> ().text ="获取";
			gm=quest [i].gameObject.transform.Find ("Claim");
			gm.gameObject.transform.Find ("Price").GetComponent<Slider> ().value =items [i].medal;


			quest [i].gameObject.transform.Find ("slider_percentage").GetComponent<Slider> ().value = items [i].Percentage;
			quest [i].gameObject.transform.Find ("Task").GetComponent<Text> ().text = items [i].Task;
			quest [i].gameObject.transform.Find ("Completed").gameObject.transform.Find ("Text").GetComponent<Text> ().text = "完成";
			
			// Three states: 100 or more shows Claim, 0 to 99 shows the progress bar, and negative
			// shows Completed with GOOD and hides the medal text.
			if (items [i].Percentage >= 100) {
				quest [i].gameObject.transform.Find ("slider_percentage").gameObject.SetActive (false);
				quest [i].gameObject.transform.Find ("Txt_percent").gameObject.SetActive (false);
				quest [i].gameObject.transform.Find ("Claim").gameObject.SetActive (true);

			} else {
				if (items [i].Percentage >= 0) {
					quest [i].gameObject.transform.Find ("Completed").gameObject.SetActive (false);
					quest [i].gameObject.transform.Find ("slider_percentage").gameObject.SetActive (true);
					quest [i].gameObject.transform.Find ("Txt_percent").gameObject.SetActive (true);
				

				} else {
					quest [i].gameObject.transform.Find ("slider_percentage").gameObject.SetActive (false);
					quest [i].gameObject.transform.Find ("Txt_percent").gameObject.SetActive (false);
					quest [i].gameObject.transform.Find ("Completed").gameObject.SetActive (true);
					quest [i].gameObject.transform.Find ("GOOD").gameObject.SetActive (true);
					quest [i].gameObject.transform.Find ("Text_medal").gameObject.SetActive (false);
				}
			}
		}
	}
}
