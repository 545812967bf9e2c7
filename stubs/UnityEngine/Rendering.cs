// Stand-in for the Unity engine's immediate-mode GUI, gizmos, animation, meshes, canvas, camera, input and display, for running the project's scripts outside Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    /// <summary>Draws nothing. Labels are kept for reading; buttons answer presses the host or a test makes.</summary>
    public static class GUI
    {
        /// <summary>
        /// A press: the first GUI.Button whose rect contains the centre of this rect returns true and
        /// uses the press up, as a click is used by one button in Unity. Set it to the button's own rect
        /// (or to a small rect around a point); it stays until a button takes it, or is set back to null.
        /// </summary>
        public static Rect? pressedRect;

        /// <summary>What GUI.Label was given, oldest first; only the latest 100 are kept.</summary>
        public static readonly List<(Rect position, string text, GUIStyle style)> labels = new List<(Rect, string, GUIStyle)>();

        public static bool Button(Rect position, string text) => Press(position);
        public static bool Button(Rect position, Texture image) => Press(position);

        public static void Label(Rect position, string text) => Label(position, text, null);
        public static void Label(Rect position, string text, GUIStyle style)
        {
            labels.Add((position, text, style));
            if (labels.Count > 100) labels.RemoveAt(0);
        }

        static bool Press(Rect position)
        {
            if (pressedRect == null || !position.Contains(pressedRect.Value.center)) return false;
            pressedRect = null;
            return true;
        }
    }

    public static class GUILayout
    {
        /// <summary>The label of the button the host or a test holds down; RepeatButton is true for it on every call while set.</summary>
        public static string heldLabel;

        public static bool RepeatButton(string text) => heldLabel != null && heldLabel == text;
    }

    public static class GUIUtility
    {
        /// <summary>The clipboard, kept for the run.</summary>
        public static string systemCopyBuffer { get; set; } = "";
    }

    /// <summary>Draws nothing; the centres of the spheres asked for are kept (a test clears them).</summary>
    public static class Gizmos
    {
        public static readonly List<Vector3> spheres = new List<Vector3>();
        public static Color color { get; set; } = Color.white;
        public static void DrawSphere(Vector3 center, float radius) => spheres.Add(center);
        public static void DrawRay(Vector3 from, Vector3 direction) { }
    }

    /// <summary>Plays nothing: keeps the parameters it is given, readable by name.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>Triggers set and not yet reset.</summary>
        public readonly HashSet<string> triggers = new HashSet<string>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetInteger(string name, int value) => integers[name] = value;
        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public struct Keyframe
    {
        public Keyframe(float time, float value)
        {
            this.time = time; this.value = value;
        }

        public float time { get; set; }
        public float value { get; set; }
    }

    /// <summary>
    /// keys hands out a copy (changing it changes nothing until it is assigned back) and is kept
    /// sorted by time. Evaluate: cubic Hermite between neighbouring keys with the flat tangents a
    /// Keyframe(time, value) has; before the first key and after the last the end values hold; no keys give 0.
    /// </summary>
    [Serializable]
    public class AnimationCurve
    {
        Keyframe[] m_Keys = new Keyframe[0];

        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public Keyframe[] keys
        {
            get => (Keyframe[])m_Keys.Clone();
            set => m_Keys = (value ?? new Keyframe[0]).OrderBy(k => k.time).ToArray();
        }

        public float Evaluate(float time)
        {
            int n = m_Keys.Length;
            if (n == 0) return 0f;
            if (time <= m_Keys[0].time) return m_Keys[0].value;
            if (time >= m_Keys[n - 1].time) return m_Keys[n - 1].value;
            int i = 1;
            while (m_Keys[i].time < time) i++;
            Keyframe a = m_Keys[i - 1], b = m_Keys[i];
            float s = (time - a.time) / (b.time - a.time), s2 = s * s, s3 = s2 * s;
            return (2 * s3 - 3 * s2 + 1) * a.value + (-2 * s3 + 3 * s2) * b.value;
        }
    }

    /// <summary>
    /// Holds vertices and triangles (the getters hand out copies). As in Unity, triangles that are not
    /// a multiple of 3 or point past the vertices, and vertices fewer than the triangles use, are
    /// refused with an error in the log.
    /// </summary>
    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        int[] m_Triangles = new int[0];

        public Vector3[] vertices
        {
            get => (Vector3[])m_Vertices.Clone();
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                if (m_Triangles.Length > 0 && m_Triangles.Max() >= value.Length)
                {
                    Debug.LogError("Mesh.vertices is too small. The supplied vertex array has less vertices than are referenced by the triangles array.");
                    return;
                }
                m_Vertices = (Vector3[])value.Clone();
            }
        }

        public int[] triangles
        {
            get => (int[])m_Triangles.Clone();
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                if (value.Length % 3 != 0)
                {
                    Debug.LogError("Failed setting triangles. The number of supplied triangle indices must be a multiple of 3.");
                    return;
                }
                if (value.Any(i => i < 0 || i >= m_Vertices.Length))
                {
                    Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices. IndexCount: " + value.Length + ", VertexCount: " + m_Vertices.Length);
                    return;
                }
                m_Triangles = (int[])value.Clone();
            }
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public bool orthographic { get; set; }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;

        /// <summary>Clamped to 0..1.</summary>
        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// As for a screen-space overlay canvas (world units are screen pixels): the point is cast along
        /// +z onto the rect's plane and given in the rect's local space. The camera is not used, since
        /// nothing projects here. False when the plane is edge-on or behind the point.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 normal = rect.rotation * Vector3.back, origin = new Vector3(screenPoint.x, screenPoint.y, -100f);
            float facing = normal.z;
            if (Math.Abs(facing) < 1e-6f) return false;
            Vector3 toPlane = rect.position - origin;
            float distance = (toPlane.x * normal.x + toPlane.y * normal.y + toPlane.z * normal.z) / facing;
            if (distance < 0) return false;
            localPoint = rect.InverseTransformPoint(origin + Vector3.forward * distance);
            return true;
        }
    }

    /// <summary>Reads what the host sets.</summary>
    public static class Input
    {
        static readonly bool[] held = new bool[3];
        static readonly int[] upFrame = { -1, -1, -1 };

        /// <summary>
        /// The host presses (true) or releases (false) mouse button 0, 1 or 2 between frames;
        /// GetMouseButtonUp reads true during the frame after a release only.
        /// </summary>
        public static void SetMouseButton(int button, bool pressed)
        {
            if (held[button] == pressed) return;
            held[button] = pressed;
            if (!pressed) upFrame[button] = Time.frameCount + 1;
        }

        public static bool GetMouseButtonUp(int button) => upFrame[button] == Time.frameCount;

        /// <summary>Forgets every press (for a fresh run: frame numbers start again).</summary>
        public static void ResetInputAxes()
        {
            Array.Clear(held, 0, held.Length);
            for (int i = 0; i < 3; i++) upFrame[i] = -1;
        }
    }

    public class Display
    {
        int? height;

        public static Display main { get; } = new Display();

        /// <summary>Follows Screen.height unless the host sets it.</summary>
        public int systemHeight { get => height ?? Screen.height; set => height = value; }
    }
}
