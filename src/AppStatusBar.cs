/*
 * Declares a MonoBehaviour with an empty body, so attaching it adds no behaviour.
 */
using UnityEngine;

public class AppStatusBar : MonoBehaviour
{

}
