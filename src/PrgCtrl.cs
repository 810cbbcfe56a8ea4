/*
 * Drives a loading progress panel, instantiated once from the Loading/PrgPanel resource under
 * UIRoot's tips root and shared through a static field. Show1stUi activates it, caches its text
 * and image references on the first call for each PrgCtrl, shows platform and version, and resets
 * progress. Every method returns this for chaining.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class PrgCtrl
{
    static GameObject _g1stUi;
    public static GameObject g1stUi
    {
        get
        {
            if (_g1stUi == null)
            {
                _g1stUi = GameObject.Instantiate(Resources.Load<GameObject>("Loading/PrgPanel"), UIRoot.Instance.tipsRoot.transform);

            }
            return _g1stUi;
        }
    }

    Text lblPrg;
    Text lblMsg;
    Text lblVersion;
    Image imgPrg;
    public PrgCtrl Show1stUi()
    {
        g1stUi.SetActive(true);
        if (lblPrg == null)
        {
            // GameObject.Find skips inactive objects, hence the lookup comes after
            // SetActive(true); SetPrgMsg and SetProgress need this done first.
            lblPrg = GameObject.Find("lblPrg").GetComponent<Text>();
            lblMsg = GameObject.Find("lblMsg").GetComponent<Text>();
            imgPrg = GameObject.Find("imgPrg").GetComponent<Image>();
            lblVersion = GameObject.Find("lblVersion").GetComponent<Text>();
            lblVersion.text = Application.platform.ToString() + "_" + Application.version;
        }
        SetProgress(0.0f, true);
        return this;
    }
    public PrgCtrl Hide1stUi()
    {
        g1stUi.SetActive(false);
        return this;
    }
    public PrgCtrl SetPrgMsg(string msg)
    {
        lblMsg.text = msg;
        return this;
    }
    public PrgCtrl SetProgress(float p, bool dir = false)
    {
        // 0.456 shows 45; dir true sets the fill at once instead of running a 0.15 s tween.
        lblPrg.text = Mathf.FloorToInt(p * 100).ToString();
        if (!dir)
        {
            DOTweenModuleUI.DOFillAmount(imgPrg, p, 0.15f);
        }
        else
        {
            imgPrg.fillAmount = p;
        }
        return this;
    }
}
