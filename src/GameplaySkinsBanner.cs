using UnityEngine;
using TMPro;

public class GameplaySkinsBanner : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI m_BannerText;
    [SerializeField]
    private Animator m_Animator;
    public void Display(bool _IsActive)
    {
    }
    public void SetBannerText(string _Text)
    {
    }
}
