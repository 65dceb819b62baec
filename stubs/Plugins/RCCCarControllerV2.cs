// Stand-in for the car physics plug-in's controller component: a type only, no member is called.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour { }
