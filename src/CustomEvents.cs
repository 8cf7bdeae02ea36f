/*
 * A parameterless UnityEvent made serializable so the Unity inspector can show it.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class CustomEvents : UnityEvent {}
