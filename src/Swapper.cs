/*
 * Shows one character at a time, starting with the first in Awake. A 100-pixel texture button in
 * the top-right corner steps to the next character and wraps to the first after the last.
 */
using UnityEngine;

public class Swapper : MonoBehaviour
{
    public GameObject[] character;
    public int index;
    public Texture btn_tex;

    void Awake()
    {
        foreach (var go in character)go.SetActive(false);
        character[0].SetActive(true);
        index = 0;
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width - 100, 0, 100, 100), btn_tex))
        {
            character[index].SetActive(false);
            if (++index >= character.Length) index = 0;
            character[index].SetActive(true);
        }
    }
}
