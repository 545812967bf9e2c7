// Stand-in for the hot-fix script package (IL.dll) that the update server hands out: its entry class Manager, which ILManager creates and calls by name.
using UnityEngine;

public class Manager
{
    private GameObject host;

    public Manager()
    {
        Debug.Log("[HotFix] Manager created");
    }

    public void InitManager(GameObject go)
    {
        host = go;
        Debug.Log("[HotFix] Manager.InitManager(" + (go != null ? go.name : "null") + ")");
        LocalController.ShowMessage("热更脚本已启动 (HotFix Manager running)", 2);
    }

    public void OnRewardVideoFinish(string code)
    {
        Debug.Log("[HotFix] Manager.OnRewardVideoFinish(" + (code ?? "null") + ")");
    }

    public void InvokeILActionByJsonData(JsonData data)
    {
        Debug.Log("[HotFix] Manager.InvokeILActionByJsonData(" + (data != null ? data.ToJson() : "null") + ")");
    }

    public void OnDestroy()
    {
        Debug.Log("[HotFix] Manager.OnDestroy(" + (host != null ? host.name : "no host") + ")");
    }
}
