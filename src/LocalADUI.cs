/*
 * Implements the splash-ad overlay. ShowAD reads a JSON record stored under the "adInfo"
 * PlayerPrefs key, maps it to ADInfo, moves the overlay under GameManager and starts loading the
 * image. GameManager calls AdUpdate each frame, which keeps the overlay on top and drains a
 * countdown fill over playTime seconds. When the fill reaches zero, AdUpdate sets status to 1 and
 * hides the overlay. The close button hides it too, and a click on the image sets beClickCount to
 * 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LocalADUI : MonoBehaviour
{
    Image closefill_t;
    float playTime = 5f;
    float startTime;
    RawImage RawImage_t;
    public ADInfo info;
    public static int adindex = 0;
    public static int status = 0;
    public class ADInfo
    {
        public string imgUrl = "http://www.vendor.example/ADTexture/ztx.jpg";
        public string website = "http://www.partner.example";
        public float playTime = 5f;
        public string imgFilePath = "";
        public long id; //广告id
        public long uid;
        public long companyid;
        public int adType; //广告类型 1开屏广告 2弹窗广告
        public long citybuildid; //广告关联建筑id
        public int isDelete; //是否删除状态 0正常 1删除
        public string time; //创建时间
        public string name; //广告别名
        public string stopTime; //广告到期时间
        public int isCheck; //上架状态 0正常 1审核中 -1不通过
        public int state; //状态 0待上架 1审核通过 -1审核不通过
        public double allMoney; //当前广告总收益
        public double haveUseMoney; //当前广告已使用收益
        public int allPlayCount; //当前广告总播放次数 弹窗广告在弹窗点x的时候并没有被查看noValid
        public int beClickCount; //当前广告被点击次数
        internal int status;
    }

    public bool ShowAD()
    {
        FindChild();
        string str = PlayerPrefs.GetString("adInfo", "");
        if (string.IsNullOrEmpty(str))
        {
            Debug.Log("没有开屏广告");
            return false;
        }
        Debug.Log(str);
        JsonData jd = JsonData.GetJson(str);
        info = JsonMapper.ToObject<ADInfo>(jd.ToJson());
        Debug.Log("加载到开屏广告： " + jd.ToJson());
        gameObject.SetActive(true);
        transform.SetParent(GameManager.ins.transform);
        playTime = info.playTime;
        info.beClickCount= 0;

        StartCoroutine(WWWRead(info));
        return true;
    }

    void FindChild()
    {
        closefill_t = LocalTool.FindFormatLocal(transform, "close/closefill").GetComponent<Image>();
        LocalTool.FindFormatLocal(transform, "RawImage").GetComponent<Button>().onClick.AddListener(OnClick);
        LocalTool.FindFormatLocal(transform, "close").GetComponent<Button>().onClick.AddListener(OnClickBack);
        RawImage_t = LocalTool.FindFormatLocal(transform, "RawImage").GetComponent<RawImage>();
        startTime = Time.time;
    }

    public void AdUpdate()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
        transform.SetAsLastSibling();
        // The fill falls linearly from 1: with playTime 5, two seconds after showing it reads 1 -
        // 2/5 = 0.6. Image.fillAmount clamps its value to 0..1, so once playTime has passed it
        // reads exactly 0 and the check below fires.
        closefill_t.fillAmount = 1 - (Time.time - startTime) / playTime;
        if (closefill_t.fillAmount == 0)
        {
            // The static status becomes 1 only when the ad ran its full time. Closing with the
            // button leaves it unchanged.
            status = 1;
            OnClickBack();
        }

    }

    public void OnClickBack()
    {
        // After ShowAD, the parent is GameManager's object, and it is moved to the front of its
        // siblings before the overlay hides.
        transform.parent.SetAsFirstSibling();
        gameObject.SetActive(false);

    }

    public void OnClick()
    {

        //点击了广告
        info.beClickCount = 1;
    }


    private IEnumerator WWWRead(ADInfo info)
    {

        // A remote URL gets the current time appended as a query, so each load requests a fresh
        // copy. "a.jpg" becomes "a.jpg?" plus the time, and "a.jpg?x=1" becomes "a.jpg?x=1&" plus
        // the time. A local file path is used as it is.
        string url = string.IsNullOrEmpty(info.imgFilePath) ? info.imgUrl + (info.imgUrl.Contains("?") ? "&" : "?") + System.DateTime.Now.ToString() : info.imgFilePath;
        Debug.Log(" 开始加载图片 url "+info.imgUrl+"  file "+ info.imgFilePath + " /n 实际加载： "+url);
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            Debug.LogError("加载头像出错 url: " + url + " error " + www.error);
            www.Dispose();
            yield break;
        }
        Debug.Log("加载完成");
        RawImage_t.texture = www.texture;
        www.Dispose();
    }
}
