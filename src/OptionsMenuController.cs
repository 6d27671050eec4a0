/*
 * A component with one public bool, optMenuActive; the SpeedySpace controller carries it.
 */
using UnityEngine;

public class OptionsMenuController : MonoBehaviour
{
    public bool optMenuActive;
}
