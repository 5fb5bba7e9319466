/*
 * A serializable record of three strings: a name, a type and a value.
 */
using System;
using UnityEngine;

[Serializable]
public class EasyPrefabsStringData {
    public string Name;
    public string type;
    public string value;
}
