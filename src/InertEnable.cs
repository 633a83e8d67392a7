/*
 * Requests an interstitial on enable, at once or 0.01 s later, once the static enable count shared
 * by every instance exceeds startAdtime; with 2, the third enable is the first to request.
 */
using UnityEngine;

public class InertEnable : MonoBehaviour {

    static int intime = 0;
    public bool isdelay = false;

    void OnEnable()
    {
        intime++;
        if (isdelay)
        {
            Invoke("iv",0.01f);
        }else
        {
            iv();
        }
        
    }

    void iv()
    {
        print(gameObject.name+"==onenable"+intime);
        if (intime > ADManager._instance.startAdtime)
        {
            ADManager._instance.showInsert();
        }
    }
}
