using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UpdateServer;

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
        lock (Log) Log.Clear();
    }

    /// <summary>The log lines (Debug.Log and the like) since the last Fresh.</summary>
    internal static readonly List<string> Log = new List<string>();

    static TestEngine() => Application.logMessageReceived += (text, stack, type) => { lock (Log) Log.Add(text); };

    static readonly FieldInfo scriptManager = typeof(ILManager).GetField("Manager", BindingFlags.Instance | BindingFlags.NonPublic);

    /// <summary>
    /// Starts the app's first scene on Android against a new update server stand-in holding the script package, then runs
    /// paced frames until the script package's Manager is up (or until, or seconds pass). prepare runs after Fresh, before
    /// the scene starts. The caller disposes the server.
    /// </summary>
    internal static AssetServer StartApp(AssetServerOptions options = null, Action<AssetServer> prepare = null, Func<bool> until = null, float seconds = 20)
    {
        var content = Directory.CreateTempSubdirectory("update-server").FullName;
        AssetServer.PlaceHotFix(content);
        var server = new AssetServer(content, options);
        Fresh(RuntimePlatform.Android, server.Url);
        prepare?.Invoke(server);
        FirstScene.Build();
        EngineHost.realTime = true;
        EngineHost.Run(seconds, until ?? (() => ILManager.ins && scriptManager.GetValue(ILManager.ins) != null));
        return server;
    }
}
