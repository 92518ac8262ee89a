/*
 * Serializable holder for one string name, editable in the Unity Inspector.
 */
using UnityEngine;

[System.Serializable]
public class ABTestName
{
    [SerializeField] public string _name;
}
