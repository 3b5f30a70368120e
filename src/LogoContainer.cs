using UnityEngine;

/// <summary>
/// The sprite arrays are indexed by the byte values that the pickers store in WebData.
/// </summary>
public class LogoContainer : MonoBehaviour
{ 
    /// <summary>
    /// Logo shapes.
    /// </summary>
    public Sprite[] shape;

    /// <summary>
    /// Logo figures.
    /// </summary>
    public Sprite[] figure;
}
