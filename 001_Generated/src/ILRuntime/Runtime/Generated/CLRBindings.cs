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
            // Each line registers the stubs for a single CLR type. A generic binding covers only
            // the exact closed type in its name, which is why List<int>, List<long>, List<double>
            // and others each get their own line.
            // Delegate types are bound separately from the methods that take them, so scripts can
            // invoke Action<string> instances directly.
            // JsonData here is a CLR type with its own binding, unlike the ILTypeInstance entries,
            // which stand for script-defined types.
            DebugInfo_Binding.Register(app);
            GameManager_Binding.Register(app);
            // A script-defined type is an ILTypeInstance at the CLR level, so this one List
            // binding serves every list whose element type is defined in script code.
            UnityEngine_MonoBehaviour_Binding.Register(app);
            // Nested types are bound on their own: foreach over a List<string> calls GetEnumerator
            // on the list but MoveNext and Current on its Enumerator, so both lines are needed for
            // the loop to avoid reflection.
            // IDisposable is bound so the Dispose call emitted at the end of a foreach or using
            // block also goes through a stub.
            TMPro_TextMeshPro_Binding.Register(app);
            TMPro_TMP_Text_Binding.Register(app);
            EventSprite_Binding.Register(app);
            // FileSystemInfo, TextWriter, Stream, Behaviour, Component and similar base types get
            // their own lines. A binding built like BridgeManager_Binding, with DeclaredOnly,
            // covers only members its own type declares, and inherited members resolve to the base
            // type's declaration.
            UnityEngine_Networking_UnityWebRequest_Binding.Register(app);
            UnityEngine_Networking_DownloadHandler_Binding.Register(app);
            CurveConfig_Binding.Register(app);
            // Array2 is the rectangular int[,] and Array the one-dimensional int[]; they are
            // distinct CLR types and need separate bindings.
            // foreach over Dictionary<int, GameObject> runs on its nested Enumerator and yields
            // KeyValuePair items, whose Key and Value getters are bound by the next line.
            // Enumerating Keys goes through KeyCollection and then its own nested Enumerator, so
            // each level of nesting needs its own line.
            // Both key and value are script-defined types here, so this dictionary binding serves
            // every such pair of script types.
            EventSpriteOfDrag_Binding.Register(app);
            EventSpriteOfClick_Binding.Register(app);
            FileVersionInfo_Binding.Register(app);
            // The ZXing generic reader and writer are bound only for the Color32[] instantiation;
            // other pixel types used with them fall back to reflection.
            ZXing_Result_Binding.Register(app);
            ZXing_QrCode_QrCodeEncodingOptions_Binding.Register(app);
            // Registers the SDK, background-thread and clipboard bridges; that Register only looks
            // up members of BridgeManager, so its place in this list does not matter.
            BridgeManager_Binding.Register(app);
            // ThreadPool and Thread are bound like any other type; a stub changes only how the
            // call is dispatched, not which thread runs the callee.
            com_mob_mobpush_MobPush_Binding.Register(app);
            // Interface bindings cover calls made through the interface type, as when a LINQ
            // result is enumerated as IEnumerable<string>.
            // Calls made through the non-generic IEnumerator interface, such as MoveNext and
            // Current, are served by this binding.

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
