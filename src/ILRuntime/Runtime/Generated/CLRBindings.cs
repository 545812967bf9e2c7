using System;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// Entry point that installs every generated binding into one script domain.
    /// </summary>
    class CLRBindings
    {

        /// <summary>
        /// Must run against the AppDomain that loads the script assembly. CLR methods without a
        /// registered stub are still callable from scripts, but ILRuntime then invokes them through
        /// reflection.
        /// </summary>
        public static void Initialize(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // Each line registers the stubs for a single CLR type.
            DebugInfo_Binding.Register(app);
            GameManager_Binding.Register(app);
            UnityEngine_MonoBehaviour_Binding.Register(app);
            TMPro_TextMeshPro_Binding.Register(app);
            TMPro_TMP_Text_Binding.Register(app);
            EventSprite_Binding.Register(app);
            // A binding built like BridgeManager_Binding, with DeclaredOnly,
            // covers only members its own type declares, and inherited members resolve to the base
            // type's declaration.
            UnityEngine_Networking_UnityWebRequest_Binding.Register(app);
            UnityEngine_Networking_DownloadHandler_Binding.Register(app);
            CurveConfig_Binding.Register(app);
            EventSpriteOfDrag_Binding.Register(app);
            EventSpriteOfClick_Binding.Register(app);
            FileVersionInfo_Binding.Register(app);
            ZXing_Result_Binding.Register(app);
            ZXing_QrCode_QrCodeEncodingOptions_Binding.Register(app);
            // Registers the SDK, background-thread and clipboard bridges; that Register only looks
            // up members of BridgeManager, so its place in this list does not matter.
            BridgeManager_Binding.Register(app);
            com_mob_mobpush_MobPush_Binding.Register(app);
            EventSpriteOfLife_Binding.Register(app);
        }

        /// <summary>
        /// Nothing is undone here; redirections registered by Initialize are not removed by this
        /// call.
        /// </summary>
        public static void Shutdown(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
        }
    }
}
