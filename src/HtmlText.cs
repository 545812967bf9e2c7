using UnityEngine;

/// <summary>
/// Holds no behaviour; the Start and Update hooks are empty.
/// </summary>
public class HtmlText : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
