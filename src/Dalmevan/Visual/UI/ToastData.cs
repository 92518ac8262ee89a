/*
 * ScriptableObject holding toast settings (display duration, sorting order, background sprite and
 * font), plus fixed asset paths for the data asset and the background texture.
 */
using UnityEngine;

namespace Dalmevan.Visual.UI {
/// <summary>
/// Toast manager configuration.
/// </summary>
public class ToastData : ScriptableObject  {
    #region Constants
    private const string c_ToastDataNameAndPath = "Assets/Dalmevan/ToastManager/Resources/ToastData.asset";
    private const string c_ToastBackgroundPath = "Assets/Dalmevan/ToastManager/Textures/ToastBackground.png";
    #endregion
    #region Parameters
    /// <summary>
    /// The Range attributes bound the Inspector sliders: duration runs from 0.3 to 1, and order in
    /// layer from 0 to 100.
    /// </summary>
    [Header("Parameters")]
    [Range(0.3f, 1f)]
    public float m_Duration;
    [Range(0, 100)]
    public int m_OrderInLayer;
    #endregion
    #region Background
    [Header("Background")]
    public Sprite m_BackgroundImage;
    #endregion
    #region Font
    [Header("Font")]
    public Font m_FontAsset;
#endregion
}
}
