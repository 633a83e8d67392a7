/*
 * Asks ADManager for ads when its object is enabled or disabled, with each behaviour switched by
 * its own flag. On enable, the interstitial can be delayed by DelayTime, and the banner refresh
 * runs regardless of ShowOnEnable. On disable, the interstitial is requested at once. ADManager's
 * own gates and cooldown still decide whether anything shows.
 */
using System;
using UnityEngine;

[DisallowMultipleComponent]
public class InsShow : MonoBehaviour
{
    [Header("OnEnable相关：")]
    [Tooltip("若 'ShowOnEnable' 设为 'True' ，则在OnEnable时会调用Insert广告.")]
    public bool ShowOnEnable;

    [Tooltip("若 'RefreshBanner' 设为 'True' ，则在OnEnable时会调用Banner广告(可以达成刷新Banner的目的).")]
    public bool RefreshBanner;

    [Tooltip("若 'IsDelay' 设为 'True' ，则在OnEnable调用Insert广告时会延迟 'DelayTime' 秒.")]
    public bool IsDelay;

    [Header("OnDisable相关：")]
    [Tooltip("若 'ShowOnDisable' 设为 'True' ，则在OnDisable时会调用Insert广告.")]
    public bool ShowOnDisable;

    [Tooltip("在启用 'IsDelay' 后，延迟调用Insert广告的时间等同于该属性的值.")]
    [Range(0.1f,2)]
    public float DelayTime = 0.1f;

    void OnEnable()
    {
        if (ShowOnEnable)
        {
            if (IsDelay)
            {
                Invoke("ShowInsert", DelayTime);
            }
            else
            {
                ShowInsert();
            }
        }
        if (RefreshBanner)
        {
            ShowBanner();
        }
    }

    void OnDisable()
    {
        if (ShowOnDisable)
        {
            ShowInsert();
        }
    }

    void ShowInsert()
    {
        ADManager._instance.showInsert();
    }

    void ShowBanner()
    {
        ADManager._instance.showBanner();
    }
}
