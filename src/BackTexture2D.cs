using UnityEngine;

/// <summary>
/// Callback that hands back a picked or taken picture (PhoneCameraManager).
/// </summary>
public delegate void BackTexture2D(Texture2D t2);
