using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TalraTia.Tech;
using TalraTia.Tech.ChestRoom;


/// <summary>
/// Key UI
/// </summary>
public class KeyPopUp : SingletonMB<KeyPopUp>
{
    /// <summary>
    /// The width a key takes in the container.
    /// </summary>
    private const float SideGrid = 100;

    private int m_NbKeyUnlocked;
    private int m_MaxNbKey;
    
    [SerializeField] private KeyIcon m_KeyPrefab;
    [SerializeField] private Transform m_KeyContainer;

    private List<KeyIcon> m_KeyIcons;


    /// <summary>
    /// Survives scene loads; all 64 icons are created once here and reused.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);

        m_KeyIcons = new List<KeyIcon>();
        
        // Start and ShowPopUp index the list by key count, so the count must stay below this cap.
        m_MaxNbKey = 64;
        
        for (int i = 0; i < m_MaxNbKey; i++)
        {
            KeyIcon newKeyIcon = Instantiate(m_KeyPrefab, m_KeyContainer);
            newKeyIcon.gameObject.SetActive(false);
            m_KeyIcons.Add(newKeyIcon);
        }

        m_NbKeyUnlocked = 0;
    }

    private void OnDestroy()
    {
        for (int i = 0; i < m_MaxNbKey; i++)
        {
            Destroy(m_KeyIcons[i].gameObject);
        }
    }

    void Start()
    {
        m_NbKeyUnlocked = ChestRoomKeysManager.Instance.CurrentKeys;
        ChestRoomKeysManager.Instance.OnKeyCollected += OnKeyCollected;
        ChestRoomKeysManager.Instance.OnKeysChanged += OnKeysChanged;
        
        for (int i = 0; i < m_NbKeyUnlocked; i++)
        {
            m_KeyIcons[i].GetComponent<CanvasGroup>().alpha = 1;
            m_KeyIcons[i].gameObject.SetActive(true);
        }

        // Width example: with SideGrid 100 and 3 keys, 100 * 2 + 50 = 250.
        if (m_NbKeyUnlocked > 0)
            m_KeyContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(SideGrid * (m_NbKeyUnlocked - 1) + SideGrid / 2, m_KeyContainer.GetComponent<RectTransform>().sizeDelta.y);
    }

    /// <summary>
    /// Shows the keys collected since the last shown.
    /// </summary>
    private void OnKeyCollected()
    {
        StartCoroutine(ShowPopUp(0, ChestRoomKeysManager.Instance.CurrentKeys - m_NbKeyUnlocked));
    }

    /// <summary>
    /// Keys spent or given in the chest room: the saved count shows at once.
    /// </summary>
    private void OnKeysChanged()
    {
        m_NbKeyUnlocked = ChestRoomKeysManager.Instance.CurrentKeys;
        for (int i = 0; i < m_MaxNbKey; i++)
        {
            m_KeyIcons[i].GetComponent<CanvasGroup>().alpha = 1;
            m_KeyIcons[i].gameObject.SetActive(i < m_NbKeyUnlocked);
        }
    }

    /// <summary>
    /// Realtime waits and unscaled tweens keep this running while timeScale is 0.
    /// </summary>
    IEnumerator ShowPopUp(float _Delay, int _NbKeyToDisplay)
    {
        yield return new WaitForSecondsRealtime(_Delay);

        int nbKeyToDisplay = _NbKeyToDisplay;
        float localdelay = 0.5f;
        bool first = false;

        while(nbKeyToDisplay > 0)
        {
            if(!first)
                m_KeyContainer.GetComponent<RectTransform>().DOSizeDelta(new Vector2(SideGrid * m_NbKeyUnlocked + SideGrid / 2 , m_KeyContainer.GetComponent<RectTransform>().sizeDelta.y), localdelay).SetUpdate(true);

            first = false;

            yield return new WaitForSecondsRealtime(localdelay);

            KeyIcon currentKeyIcon = m_KeyIcons[m_NbKeyUnlocked];
            m_KeyIcons[m_NbKeyUnlocked].GetComponent<CanvasGroup>().alpha = 0;
            currentKeyIcon.gameObject.SetActive(true);

            // Counters advance only when the 0.2 s fade completes; the 0.3 s wait below outlasts
            // it, both on unscaled time, so the next pass reads the updated index.
            m_KeyIcons[m_NbKeyUnlocked].GetComponent<CanvasGroup>().DOFade(1, 0.2f).SetUpdate(true)
                .OnComplete(() => 
                {
                    m_NbKeyUnlocked++;

                    nbKeyToDisplay--;
                    // Each key shortens the delay by 0.05 s, from 0.5 down to a floor of 0.2.
                    localdelay = Mathf.Clamp(localdelay - 0.05f, 0.2f, 0.5f);
                });

            yield return new WaitForSecondsRealtime(0.3f);
        }
    }
}
