/*
 * Implements a two-state button that shows either its on child or its off child, according to
 * isOn, and flips the state on each click. Awake falls back to children named "on" and "off" when
 * the fields are unset, and it needs a Button component on this object.
 */
using UnityEngine;
using UnityEngine.Events;

public class LocalOnOffToggle : MonoBehaviour
{
    public GameObject on;
    public GameObject off;
    public bool isOn = true;
    UnityAction<bool> chooseCall;
    UnityAction<bool> clickCall;


    private void Awake()
    {
        if (on == null)
        {
            on = transform.Find("on").gameObject;
        }
        if (off == null)
        {
            off = transform.Find("off").gameObject;
        }
        transform.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnClick);

        if (isOn)
        {
            SetOn();
        }
        else
        {
            SetOff();
        }
    }

    public void SetOn(bool set = true)
    {
        isOn = set;
        UpdateUI();
    }
    public void SetOff(bool off = true)
    {
        isOn = !off;
        UpdateUI();
    }

    void UpdateUI()
    {
        on.SetActive(isOn);
        off.SetActive(!isOn);
    }
    void OnClick()
    {
        Debug.Log("click");
        isOn = !isOn;
        SetOn(isOn);
        if (isOn)
        {
            chooseCall?.Invoke(isOn);
        }
        clickCall?.Invoke(isOn);

        UpdateUI();
    }

    /// <summary>
    /// Replaces rather than adds: only the last callback given is kept. The same holds for
    /// AddOnClick.
    /// </summary>
    public void AddOnChoose(UnityAction<bool> call)
    {
        chooseCall = call;
    }
    public void AddOnClick(UnityAction<bool> call)
    {
        clickCall = call;
    }

}
