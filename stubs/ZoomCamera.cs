// Stand-in for the engine's mobile standard asset ZoomCamera: a bare behaviour, as the game only
// turns it on and off.
using UnityEngine;

public class ZoomCamera : MonoBehaviour {}
