/*
 * Empty MonoBehaviour base class that ILSLivePlayer derives from.
 */
using UnityEngine;

public class ILSLiveObject : MonoBehaviour {}
