/*
 * A badge that follows a world target on screen and shows a nickname, a flag, a running energy
 * total and a floating impact number. Awake decides from the GameObject's name whether this is the
 * player's badge, which INIT relies on. INIT resets the total and picks the name. An opponent gets
 * a random entry of the flag list, and the player gets the leaderboard name. The texts and flag
 * are applied on a zero-delay tween callback. ONUpdate repositions the badge from the target's
 * screen point each time it is called. UpdateTotalEnergy feeds DOStart and OnImpact.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal;
using Dalmevan.Meta;

namespace TalroDor.Internal
{
    public class FlagAndNicknameInGame : AAMonoBehaviour
    {
        
        /// <summary>
        /// countries and spriteList are read as parallel lists: a country's index in one gives its
        /// sprite in the other.
        /// </summary>
        [SerializeField] private FlagsSO _flags;

        //fetch les datas de l'app avec le nickname et la country
        private string nickname;
        private string country;

        
        [SerializeField] private Image imageFlag;
        [SerializeField] private TextMeshProUGUI nicknameTMPro, nicknameTMPro_MASK;

        
        /// <summary>
        /// The world transform whose screen position ONUpdate follows.
        /// </summary>
        [SerializeField] private Transform target;

        
        [SerializeField] private RectTransform container;
        [SerializeField] private Image fillImage;

        public GameObject flagNicknameGO;
        public CanvasGroup cg;

        public TextMeshProUGUI textMyEnergy;
        public TextMeshProUGUI textImpact;

        private int totalEnergy;

        bool isPlayer;

        private int _energy;

        public int energy
        {
            get => _energy;
            set
            {
                _energy = value;
            }
        }
        
        private void Awake()
        {
            // Only a GameObject named exactly "PlayerBubbleMask" counts as the player.
            isPlayer = gameObject.name == "PlayerBubbleMask";
        }
        
        public void SetFillImageColor(Color fillImageColor)
        {
            fillImage.color = fillImageColor;
        }


        public void UpdateTotalEnergy(float energyToAdd)
        {
            // The impact shown is the energy property, not the added amount. With energy 5 and
            // energyToAdd 12.7, the total grows by 12 and the popup reads "-5".
            int impact = energy;
            
            DOStart(energyToAdd);
            
            OnImpact(impact);
        }


        public void DOStart(float energyToAdd)
        {
            
            // Kills the scale tweens tagged with SetId(container) below, so the newest one wins.
            DOTween.Kill(container);
            // The cast truncates toward zero: 2.9 adds 2, and -2.9 adds -2.
            totalEnergy += (int)energyToAdd;

            textMyEnergy.text = totalEnergy + "";

            
            // The container is grown only while the total is above zero; zero or below shrinks it
            // away.
            if(totalEnergy > 0)
            {
                container
                    .DOScale(new Vector3(1, 1, 1), 0.6f)
                    .SetEase(Ease.OutBack)
                    .SetId(container);
                
                textMyEnergy.transform.DOScale(1f, 0.15f).SetEase(Ease.OutSine);
            }
            
            else
            {
                container
                    .DOScale(new Vector3(0, 0, 0), 0.2f)
                    .SetEase(Ease.InBack)
                    .SetId(container);
                
                textMyEnergy.transform.DOScale(0, 0.15f).SetEase(Ease.OutSine);
                    
            }
            

        }

        public void GameHasStarted(bool _isStarted)
        {
            cg.DOFade(_isStarted ? 1 : 0, 0.23f);
        }

        public void OnImpact(int impactEnergy)
        {
            // Both the text and its rect are killed, so a new impact restarts from a clean state.
            DOTween.Kill(textImpact);
            DOTween.Kill(textImpact.rectTransform);
            
            
            textImpact.alpha = 0f;
            textImpact.rectTransform.localScale = new Vector3(0f, 0f, 1f);
            
            textImpact.rectTransform.anchoredPosition = Vector2.zero;
            
            // A positive value gains a minus sign (5 gives "-5"); zero and negative values print
            // as they are.
            textImpact.text = (impactEnergy > 0 ? "-" : "") + impactEnergy;
            textImpact.alpha = 1;
            
            textImpact.rectTransform.DOScale(Vector3.one, 0.18f).SetEase(Ease.OutElastic);
            // SetRelative makes this a 100-unit rise from the reset position, starting after
            // 0.15s.
            textImpact.rectTransform.DOAnchorPosY(100, 0.3f).SetDelay(0.15f).SetRelative(true);
        
            // The fade runs from 0.25s to about 0.38s, before the rise ends at 0.45s.
            textImpact.DOFade(0f, 0.13f).SetEase(Ease.InSine)
                .SetDelay(0.25f);
        }


        public FlagAndNicknameInGame INIT(Transform target)
        {
            totalEnergy = 0;
            this.target = target;
            float scale = .7f;
            
            container.localScale = Vector3.one;
            fillImage.fillAmount = 0;
            if (!isPlayer)
            {
               // Random.Range with ints excludes its upper bound, so the list needs at least one
               // entry. The chosen name is also looked up in countries for the flag below.
               nickname = _flags.countries[Random.Range(0, _flags.countries.Count)];
               country = Random.Range(0f, 1f) < 0.5f ? "fr" : "en";
            }
            else
            {
               // The player shows the name kept for the leaderboard.
               nickname = LeaderboardDataManager.GetPlayerName();
            }
            
            transform.localScale = new Vector3(0, 0, 0);

            flagNicknameGO.SetActive(true);
            
            // A zero-delay DOVirtual call runs on a later tween update, after INIT has returned.
            DOVirtual.DelayedCall(0f, () =>
            {
                nicknameTMPro.text = nickname;
                nicknameTMPro_MASK.text = nickname;
                // For opponents the flag is the sprite at the nickname's country; the player's badge
                // keeps its own flag.
                imageFlag.sprite = isPlayer ? imageFlag.sprite : _flags.spriteList[_flags.countries.IndexOf(nickname)];
                
                fillImage.fillAmount = 0;
                
                flagNicknameGO.transform.localScale = new Vector3(0, 0, 0);
                flagNicknameGO.transform.DOScale(scale, 0.89f).SetEase(Ease.OutBack);
                
            });

            return this;
        }

        public void ONUpdate(bool _started)
        {
            Vector3 size = new Vector3(500, 160, 0);

            // The target's screen point minus the parent's position gives the offset in the
            // parent's space. A null camera fits an overlay canvas.
            var anch = RectTransformUtility.WorldToScreenPoint(null, target.position) - (Vector2)rectTransform.parent.position;
            
            // Before the start the badge sits 64 units lower (160 / 2.5); after it, 32 units
            // higher (160 / 5).
            if (!_started)
                anch.y -= size.y/ 2.5f;
            else
                anch.y += size.y/5f;
            
            rectTransform.anchoredPosition = anch;

            if (!_started)
            {
                fillImage.fillAmount = 0;
                return;
            }
        }
    }
}
