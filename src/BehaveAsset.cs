using System;
using UnityEngine;
using Behave.Assets;

/// <summary>
/// A BehaveAsset is a wrapper around some source code for the Behave visual programming language.
/// </summary>
[Serializable()]
public class BehaveAsset : ScriptableObject, IBehaveAsset
{
    /// <summary>
    /// Kept out of the inspector so the raw source bytes are only edited through the Data property.
    /// </summary>
    [HideInInspector]
    public byte[] data;

    /// <summary>
    /// The Behave Source data.
    /// </summary>
    public byte[] Data
    {
        get { return this.data; }
        set { this.data = value; }
    }
}
