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
            BestHTTP_WebSocket_WebSocket_Binding.Register(app);
            UnityEngine_Debug_Binding.Register(app);
            System_String_Binding.Register(app);
            System_Array_Binding.Register(app);
            System_Uri_Binding.Register(app);
            System_Object_Binding.Register(app);
            System_Byte_Binding.Register(app);
            System_BitConverter_Binding.Register(app);
            System_Text_Encoding_Binding.Register(app);
            // Delegate types are bound separately from the methods that take them, so scripts can
            // invoke Action<string> instances directly.
            System_Action_1_String_Binding.Register(app);
            System_Linq_Enumerable_Binding.Register(app);
            UnityEngine_Time_Binding.Register(app);
            System_Single_Binding.Register(app);
            System_Int32_Binding.Register(app);
            System_Exception_Binding.Register(app);
            // JsonData here is a CLR type with its own binding, unlike the ILTypeInstance entries,
            // which stand for script-defined types.
            System_Collections_Generic_Queue_1_JsonData_Binding.Register(app);
            JsonMapper_Binding.Register(app);
            JsonData_Binding.Register(app);
            UnityEngine_Application_Binding.Register(app);
            System_DateTime_Binding.Register(app);
            System_TimeSpan_Binding.Register(app);
            System_Double_Binding.Register(app);
            DebugInfo_Binding.Register(app);
            UnityEngine_Object_Binding.Register(app);
            System_Int64_Binding.Register(app);
            GameManager_Binding.Register(app);
            System_Convert_Binding.Register(app);
            // A script-defined type is an ILTypeInstance at the CLR level, so this one List
            // binding serves every list whose element type is defined in script code.
            System_Collections_Generic_List_1_ILTypeInstance_Binding.Register(app);
            UnityEngine_Transform_Binding.Register(app);
            UnityEngine_GameObject_Binding.Register(app);
            UnityEngine_Vector2_Binding.Register(app);
            System_Collections_Generic_List_1_Vector2_Binding.Register(app);
            UnityEngine_MonoBehaviour_Binding.Register(app);
            UnityEngine_Component_Binding.Register(app);
            UnityEngine_CanvasGroup_Binding.Register(app);
            UnityEngine_WaitForFixedUpdate_Binding.Register(app);
            UnityEngine_Vector3_Binding.Register(app);
            System_NotSupportedException_Binding.Register(app);
            System_Collections_Generic_Queue_1_String_Binding.Register(app);
            UnityEngine_Input_Binding.Register(app);
            System_Collections_Generic_List_1_String_Binding.Register(app);
            // Nested types are bound on their own: foreach over a List<string> calls GetEnumerator
            // on the list but MoveNext and Current on its Enumerator, so both lines are needed for
            // the loop to avoid reflection.
            System_Collections_Generic_List_1_String_Binding_Enumerator_Binding.Register(app);
            System_Char_Binding.Register(app);
            // IDisposable is bound so the Dispose call emitted at the end of a foreach or using
            // block also goes through a stub.
            System_IDisposable_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_List_1_Double_Binding.Register(app);
            System_Collections_Generic_List_1_List_1_Int32_Binding.Register(app);
            System_Collections_Generic_List_1_Int32_Binding.Register(app);
            System_Collections_Generic_List_1_Object_Binding.Register(app);
            System_Collections_Generic_List_1_Double_Binding.Register(app);
            System_Collections_Generic_List_1_Int64_Binding.Register(app);
            UnityEngine_Screen_Binding.Register(app);
            System_Collections_Generic_List_1_Transform_Binding.Register(app);
            UnityEngine_UI_Text_Binding.Register(app);
            UnityEngine_WaitForSeconds_Binding.Register(app);
            System_Collections_Generic_List_1_ILTypeInstance_Binding_Enumerator_Binding.Register(app);
            UnityEngine_Behaviour_Binding.Register(app);
            UnityEngine_AudioSource_Binding.Register(app);
            System_Boolean_Binding.Register(app);
            UnityEngine_AudioClip_Binding.Register(app);
            UnityEngine_Animator_Binding.Register(app);
            UnityEngine_Quaternion_Binding.Register(app);
            LocalTool_Binding.Register(app);
            TMPro_TextMeshPro_Binding.Register(app);
            TMPro_TMP_Text_Binding.Register(app);
            System_Action_Binding.Register(app);
            UnityEngine_RectTransform_Binding.Register(app);
            MyGrideUpdate_Binding.Register(app);
            System_Collections_Generic_List_1_Transform_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_List_1_Single_Binding.Register(app);
            UnityEngine_Mathf_Binding.Register(app);
            UnityEngine_UI_InputField_Binding.Register(app);
            UnityEngine_Events_UnityEvent_1_String_Binding.Register(app);
            EventSprite_Binding.Register(app);
            System_Guid_Binding.Register(app);
            System_Random_Binding.Register(app);
            System_Collections_Generic_List_1_Int32_Binding_Enumerator_Binding.Register(app);
            UnityEngine_Color_Binding.Register(app);
            System_IO_DirectoryInfo_Binding.Register(app);
            // FileSystemInfo, TextWriter, Stream, Behaviour, Component and similar base types get
            // their own lines. A binding built like BridgeManager_Binding, with DeclaredOnly,
            // covers only members its own type declares, and inherited members resolve to the base
            // type's declaration.
            System_IO_FileSystemInfo_Binding.Register(app);
            System_Text_RegularExpressions_Regex_Binding.Register(app);
            System_IO_File_Binding.Register(app);
            System_IO_FileInfo_Binding.Register(app);
            System_IO_Directory_Binding.Register(app);
            System_IO_StreamWriter_Binding.Register(app);
            System_IO_TextWriter_Binding.Register(app);
            System_IO_Stream_Binding.Register(app);
            UnityEngine_UI_Graphic_Binding.Register(app);
            UnityEngine_UI_Image_Binding.Register(app);
            System_Collections_Generic_List_1_Color_Binding.Register(app);
            System_Diagnostics_Stopwatch_Binding.Register(app);
            UnityEngine_Events_UnityAction_1_String_Binding.Register(app);
            UnityEngine_Networking_UnityWebRequest_Binding.Register(app);
            UnityEngine_Networking_DownloadHandlerBuffer_Binding.Register(app);
            UnityEngine_Networking_DownloadHandler_Binding.Register(app);
            UnityEngine_UI_ContentSizeFitter_Binding.Register(app);
            UnityEngine_Canvas_Binding.Register(app);
            CurveConfig_Binding.Register(app);
            UnityEngine_AnimationCurve_Binding.Register(app);
            UnityEngine_TextGenerator_Binding.Register(app);
            UnityEngine_Rect_Binding.Register(app);
            System_Math_Binding.Register(app);
            // Array2 is the rectangular int[,] and Array the one-dimensional int[]; they are
            // distinct CLR types and need separate bindings.
            System_Int32_Array2_Binding.Register(app);
            System_Int32_Array_Binding.Register(app);
            System_Collections_Generic_List_1_List_1_Int32_Binding_Enumerator_Binding.Register(app);
            UnityEngine_UI_Button_Binding.Register(app);
            UnityEngine_Events_UnityEventBase_Binding.Register(app);
            UnityEngine_Events_UnityEvent_Binding.Register(app);
            MyToggle_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_GameObject_Action_Binding.Register(app);
            UnityEngine_Events_UnityAction_Binding.Register(app);
            System_Collections_Generic_List_1_Sprite_Binding.Register(app);
            System_Collections_Generic_List_1_Sprite_Binding_Enumerator_Binding.Register(app);
            UnityEngine_Sprite_Binding.Register(app);
            UnityEngine_Resources_Binding.Register(app);
            UnityEngine_UI_LayoutRebuilder_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_GameObject_Binding.Register(app);
            // foreach over Dictionary<int, GameObject> runs on its nested Enumerator and yields
            // KeyValuePair items, whose Key and Value getters are bound by the next line.
            System_Collections_Generic_Dictionary_2_Int32_GameObject_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_Int32_GameObject_Binding.Register(app);
            System_Collections_Generic_IList_1_UIVertex_Binding.Register(app);
            UnityEngine_UIVertex_Binding.Register(app);
            UnityEngine_UI_RawImage_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_List_1_String_Binding.Register(app);
            // Enumerating Keys goes through KeyCollection and then its own nested Enumerator, so
            // each level of nesting needs its own line.
            System_Collections_Generic_Dictionary_2_String_List_1_String_Binding_KeyCollection_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_List_1_String_Binding_KeyCollection_Binding_Enumerator_Binding.Register(app);
            UnityEngine_PlayerPrefs_Binding.Register(app);
            // Both key and value are script-defined types here, so this dictionary binding serves
            // every such pair of script types.
            System_Collections_Generic_Dictionary_2_ILTypeInstance_ILTypeInstance_Binding.Register(app);
            EventSpriteOfDrag_Binding.Register(app);
            UnityEngine_EventSystems_PointerEventData_Binding.Register(app);
            System_Action_1_Int32_Binding.Register(app);
            UnityEngine_UI_ScrollRect_Binding.Register(app);
            UnityEngine_ImageConversion_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_List_1_String_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_String_List_1_String_Binding.Register(app);
            System_Action_1_Dictionary_2_String_List_1_String_Binding.Register(app);
            LocalOnOffToggle_Binding.Register(app);
            UnityEngine_Video_VideoPlayer_Binding.Register(app);
            UnityEngine_RenderTexture_Binding.Register(app);
            UnityEngine_Camera_Binding.Register(app);
            UnityEngine_Rigidbody_Binding.Register(app);
            UnityEngine_SceneManagement_SceneManager_Binding.Register(app);
            UnityEngine_UI_Selectable_Binding.Register(app);
            System_Collections_Generic_List_1_Text_Binding.Register(app);
            UnityEngine_Touch_Binding.Register(app);
            EventSpriteOfClick_Binding.Register(app);
            UnityEngine_Texture_Binding.Register(app);
            UpdateAsset_Binding.Register(app);
            VersionConfig_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_FileVersionInfo_Binding.Register(app);
            FileVersionInfo_Binding.Register(app);
            MD5Helper_Binding.Register(app);
            System_Collections_Generic_List_1_Vector3_Binding.Register(app);
            System_Collections_Generic_List_1_RawImage_Binding.Register(app);
            System_Collections_Generic_List_1_RawImage_Binding_Enumerator_Binding.Register(app);
            System_Action_1_ILTypeInstance_Binding.Register(app);
            UnityEngine_WebCamTexture_Binding.Register(app);
            // The ZXing generic reader and writer are bound only for the Color32[] instantiation;
            // other pixel types used with them fall back to reflection.
            ZXing_BarcodeReaderGeneric_1_Color32_Array_Binding.Register(app);
            ZXing_Result_Binding.Register(app);
            UnityEngine_Texture2D_Binding.Register(app);
            ZXing_QrCode_QrCodeEncodingOptions_Binding.Register(app);
            ZXing_Common_EncodingOptions_Binding.Register(app);
            ZXing_BarcodeWriter_Binding.Register(app);
            ZXing_BarcodeWriterGeneric_1_Color32_Array_Binding.Register(app);
            ZXing_BarcodeReader_Binding.Register(app);
            UnityEngine_WebCamDevice_Binding.Register(app);
            System_NotImplementedException_Binding.Register(app);
            // Registers the SDK, background-thread and clipboard bridges; that Register only looks
            // up members of BridgeManager, so its place in this list does not matter.
            BridgeManager_Binding.Register(app);
            System_Action_1_Boolean_Binding.Register(app);
            WeChatComponent_Binding.Register(app);
            System_Environment_Binding.Register(app);
            UnityEngine_SystemInfo_Binding.Register(app);
            System_Diagnostics_Process_Binding.Register(app);
            System_Diagnostics_ProcessStartInfo_Binding.Register(app);
            System_Collections_Generic_List_1_JsonData_Binding.Register(app);
            System_Collections_Generic_List_1_JsonData_Binding_Enumerator_Binding.Register(app);
            UnityEngine_LocationService_Binding.Register(app);
            PlaySprite_Binding.Register(app);
            AliComponent_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_List_1_ILTypeInstance_Binding.Register(app);
            System_Func_2_Int32_String_Binding.Register(app);
            System_UInt32_Binding.Register(app);
            UnityEngine_UI_Slider_Binding.Register(app);
            UniWebView_Binding.Register(app);
            UniWebViewMessage_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_String_Binding.Register(app);
            UniWebViewNativeResultPayload_Binding.Register(app);
            UnityEngine_Random_Binding.Register(app);
            System_Collections_Generic_List_1_Action_Binding.Register(app);
            System_Collections_Generic_List_1_Action_Binding_Enumerator_Binding.Register(app);
            System_Net_WebRequest_Binding.Register(app);
            System_Net_ServicePointManager_Binding.Register(app);
            System_Net_WebResponse_Binding.Register(app);
            System_IO_StreamReader_Binding.Register(app);
            System_IO_TextReader_Binding.Register(app);
            System_Collections_Generic_Queue_1_Action_Binding.Register(app);
            System_Action_1_Single_Binding.Register(app);
            UnityEngine_Physics_Binding.Register(app);
            UnityEngine_RaycastHit_Binding.Register(app);
            WebSocket4Net_WebSocket_Binding.Register(app);
            WebSocket4Net_MessageReceivedEventArgs_Binding.Register(app);
            UnityEngine_Events_UnityAction_1_Boolean_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_List_1_GameObject_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_List_1_GameObject_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_String_List_1_GameObject_Binding.Register(app);
            System_Collections_Generic_List_1_GameObject_Binding.Register(app);
            System_Collections_Generic_List_1_GameObject_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_List_1_GameObject_Binding_KeyCollection_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_List_1_GameObject_Binding_KeyCollection_Binding_Enumerator_Binding.Register(app);
            UnityEngine_AssetBundle_Binding.Register(app);
            NativeGallery_Binding.Register(app);
            System_Net_HttpWebRequest_Binding.Register(app);
            System_Net_CredentialCache_Binding.Register(app);
            System_IO_MemoryStream_Binding.Register(app);
            System_IO_Path_Binding.Register(app);
            System_IO_FileStream_Binding.Register(app);
            System_Action_1_Byte_Array_Binding.Register(app);
            UnityEngine_WWWForm_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_Texture2D_Binding.Register(app);
            System_Action_1_RawImage_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_Texture2D_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_String_Texture2D_Binding.Register(app);
            System_Type_Binding.Register(app);
            UnityEngine_AssetBundleManifest_Binding.Register(app);
            // ThreadPool and Thread are bound like any other type; a stub changes only how the
            // call is dispatched, not which thread runs the callee.
            System_Threading_ThreadPool_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_GameObject_Action_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_GameObject_Action_Binding.Register(app);
            System_GC_Binding.Register(app);
            UnityEngine_AndroidJavaClass_Binding.Register(app);
            UnityEngine_AndroidJavaObject_Binding.Register(app);
            UnityEngine_UI_CanvasScaler_Binding.Register(app);
            UnityEngine_Android_Permission_Binding.Register(app);
            PhoneCameraManager_Binding.Register(app);
            LocalController_Binding.Register(app);
            UnityEngine_LocationInfo_Binding.Register(app);
            UnityEngine_WaitForEndOfFrame_Binding.Register(app);
            System_Action_1_Texture2D_Binding.Register(app);
            System_Action_1_Texture_Binding.Register(app);
            System_Action_2_Texture2D_String_Binding.Register(app);
            com_mob_mobpush_MobPush_Binding.Register(app);
            com_mob_mobpush_ResponseState_Binding.Register(app);
            MiniJSON_Binding.Register(app);
            // Interface bindings cover calls made through the interface type, as when a LINQ
            // result is enumerated as IEnumerable<string>.
            System_Collections_Generic_IEnumerable_1_String_Binding.Register(app);
            System_Collections_Generic_IEnumerator_1_String_Binding.Register(app);
            // Calls made through the non-generic IEnumerator interface, such as MoveNext and
            // Current, are served by this binding.
            System_Collections_IEnumerator_Binding.Register(app);
            LocalDialog_Binding.Register(app);

            System_Text_StringBuilder_Binding.Register(app);  
            System_Action_1_Object_Binding.Register(app);
            EventSpriteOfLife_Binding.Register(app);
            System_Threading_Thread_Binding.Register(app);
            UnityEngine_Handheld_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_AudioClip_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_GameObject_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_GameObject_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_String_GameObject_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_Action_Binding.Register(app);
            UnityEngine_UI_LayoutUtility_Binding.Register(app);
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
