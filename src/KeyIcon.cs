/*
 * Caches the icon's Image for tinting and starts the icon invisible.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyIcon : MonoBehaviour
{
    private Image m_KeyIcon;

    private void Awake()
    {
        m_KeyIcon = GetComponent<Image>();
        // This needs a CanvasGroup on the same object.
        GetComponent<CanvasGroup>().alpha = 0;
    }

    public void SetKeyColor(Color _Color)
    {
        m_KeyIcon.color = _Color;
    }
}
