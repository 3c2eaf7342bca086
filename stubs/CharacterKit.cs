// Stand-ins for the character kit's scripts: only the fields that src/ sets.
using UnityEngine;

public class ARPGcameraC : MonoBehaviour { public float distance = 3.2f, maxDistance = 4.0f, minDistance = 3.0f; }
public class CharacterMotorC : MonoBehaviour { public bool canControl; }
public class PlayerAnimationC : MonoBehaviour { public bool isRunning; }
