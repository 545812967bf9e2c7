using System.IO;
using UnityEngine;

/// <summary>Shared set-up: a fresh engine and scene state for each test.</summary>
static class TestEngine
{
    /// <summary>A fresh engine on the given platform, with a new persistentDataPath and nothing listening at the server address.</summary>
    internal static void Fresh(RuntimePlatform platform, string server = "http://127.0.0.1:9")
    {
        EngineHost.Reset();
        EngineHost.realTime = false;
        Application.platform = platform;
        Application.persistentDataPath = Directory.CreateTempSubdirectory("app-data").FullName;
        UpdateAsset.serverAddress = server;
        GameManager.downloadAddress = server;
    }
}
