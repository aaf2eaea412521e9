// Stand-in for the character controller of a Unity platformer asset: a component that can be turned off.
using UnityEngine;

public class Controller3DExample : MonoBehaviour { }
