using UnityEngine;
using TMPro;

public class GameplaySkinsBanner : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI m_BannerText;
    [SerializeField]
    private Animator m_Animator;
    /// <summary>
    /// Shows or hides the banner, whose animator plays while it shows.
    /// </summary>
    public void Display(bool _IsActive)
    {
        m_BannerText.gameObject.SetActive(_IsActive);
        m_Animator.enabled = _IsActive;
    }
    public void SetBannerText(string _Text)
    {
        m_BannerText.text = _Text;
    }
}
