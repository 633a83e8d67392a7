/*
 * Static settings with no logic: a landscape flag, a company name, and two sets of product name,
 * package name and key, the second prefixed chinese_.
 */
using UnityEngine;

public class AndroidMainfestConfig {

    static public bool islandscape = true; 
       
    public static string companeName = "misatra";
    public static string productName = "aaaaaaaaaaa";
    
    public static string packageName = "aaaaaaaaaaa";
    public static string umentKey = "aaaaaaaaaaa";

	public static string chinese_productName = "战地躲猫猫";
    public static string chinese_packageName = "com.misatra.zddmm";     
    public static string chinese_umentKey = "YOUR_UMENG_APP_KEY";
	



}
