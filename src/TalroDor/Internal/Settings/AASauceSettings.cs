/*
 * Holds the project's settings as one shared asset, reached through the SOSingleton base: ad game
 * ids, splash screen, store account, bundle and remote-config ids, and performance options. Most
 * values are plain fields read by other code. SetFpsSettigns and Force60FPS turn the two stored
 * FpsSettings profiles and the texture quality into live Unity settings. Deserialization is
 * forwarded to the public _OnAfterDeserialize.
 */
using System;
using UnityEngine;
using CyveBex.Internal;
using CyveBex.Internal.Settings;

namespace TalroDor.Internal.Settings
{
    /// <summary>
    /// The asset is created from the Create menu under AA/AASauce Settings, with this default file
    /// name.
    /// </summary>
    [CreateAssetMenu(menuName = "AA/AASauce Settings", fileName = "_____________AASauceSettings")]
    public class AASauceSettings : SOSingleton<AASauceSettings>
    {
        
        #region Private fields

        [SerializeField]
        public string unityAds_androidGameId;

        [SerializeField]
        public string unityAds_iosGameId;

        private const string EditorPrefEditorIDFA = "EditorIDFA";

        /// <summary>
        /// Serialized with the asset but hidden in the Inspector.
        /// </summary>
        [SerializeField, HideInInspector]
        private string _editorIdfa;
        
      
      

        #endregion

        
        #region Public variables

        //----------- TinySauce ---------------
        
        public bool enableSplashScreen;
        public Texture2D ICON;
        public Sprite SPLASHSCREEN;

       
        
        /// <summary>
        /// Private and not marked SerializeField, so Unity does not save it in the asset and it
        /// resets on each load; it is read and written only through CurrentLanguage.
        /// </summary>
        private LanguageTextInEditor _CurrentLanguage;
        public TinySauceSettings tinySauceSettings;
        
        private string TALRODOR_APPSTORE_ACCOUNT;
        private string TALRERIX_RALVERA_APPSTORE_ACCOUNT;
        private string ZALMETIX_RALVERA_APPSTORE_ACCOUNT;
        private string GARVOLIA_PROD_APPSTORE_ACCOUNT;
        public APPSTORE_ACCOUNT APPSTORE_ACCOUNT;


        //------ BUNDLE VERSIONING
        [HideInInspector]
        public string _nameDefault;

        public string bundleVersion; //only for info

        [SerializeField]
        public string bundleIdentifierDefault;

        //Store for ios
        [HideInInspector][SerializeField]
        public string iOS_appId;


        public string remoteConfigEnvironmentId;
      
        public string remoteConfigEnvironmentName;

      
        [Space(10)]
        //--------------- Performance settings
        public bool overrideFpsSettings;

        /// <summary>
        /// One of the two profiles SetFpsSettigns chooses between; Force60FPS also applies it.
        /// </summary>
        [SerializeField]
        FpsSettings _60fps;

        [SerializeField]
        FpsSettings _30fps;
        
        [SerializeField]
        public bool enableMTRendering_iOS;

        [SerializeField]
        public bool enableMTRendering_Android;

        [SerializeField]
        public bool enableDepthBuffer_iOS;

        [SerializeField]
        public bool enableDepthBuffer_Android;

        public int antiAliasing;

        public AnisotropicFiltering anisotropicFiltering;

        public int shadowCascades;

        public bool useOldDiviceResolutionDown;

        public int fullResolutionRatio;

        public int lowResolutionRatio;

        public int pixelLightCount;
        public TextureGlobalQuality masterTextureLimit;

		[Space(10)]
		internal int numberOfGamePlayedToShowInterstitial;
		internal int minTimeBetweenInterstitial;
		internal int minTimeFirstInterstitial;
		internal int AppRaterDelayAfterLaunchInSeconds;
		internal int AppRaterPostponeCooldownInSeconds;
		internal int AppRaterMinimumNumberOfGamesPlayed;

		/// <summary>
		/// NonSerialized, so these URLs are never saved with the asset and must be set at run time.
		/// </summary>
		[System.NonSerialized]
		public string urlModel;
		[System.NonSerialized]
		public string BaseUrl;
        
        public bool canShowContinue;
        #endregion

        #region Unity Methods
        public string editorIdfa => null;

        private void EnableAASAUCE_ADS()
        {
        }

        private static bool TypeExists(params string[] types)
        {
            return false;
        }

        
        #endregion

		#region SOSINGLETON CUSTOM

		public override void INIT()
		{
		}

		#endregion

        /// <summary>
        /// Unity stores enums by their integer value, which follows this order from English = 0, so
        /// reordering or inserting members changes what saved assets mean.
        /// </summary>
        public enum LanguageTextInEditor
        {
            English,
            French,
            Japanese,
            Chinese,
            German,
            Portugese,
            Spanish,
            Italian,
            Russian,
            Korean,
            Indonesian,
            Hindi,
            Hebrew,
            Arabic,
        }

		#region Accessors
        public LanguageTextInEditor CurrentLanguage
        {
            get { return _CurrentLanguage;}
            set { _CurrentLanguage = value; }
        }
        
        public string appStoreAccountId => null;

        public string _name => null;

        public string NameDefault => null;

        public string bundleId => null;

        public string iOSAppId => null;

        public string appId => null;

		public bool enableDepthBuffer => false;
        /// <summary>
        /// When the settings are overridden, the 30 fps ones on an old device, else the 60 fps ones;
        /// and the texture quality.
        /// </summary>
        public void SetFpsSettigns(bool isOldDevce = false)
        {
            // A profile is applied only when overriding is on. For example, with
            // overrideFpsSettings true and isOldDevce true, _30fps is applied. With
            // overrideFpsSettings false, no profile is applied, but the texture limit below is
            // still set.
            if (overrideFpsSettings)
                (isOldDevce ? _30fps : _60fps).Apply();
            QualitySettings.masterTextureLimit = (int) masterTextureLimit;
        }
        public void Force60FPS()
        {
            // Applies the 60 fps profile even when overrideFpsSettings is false, and leaves the
            // texture limit unchanged.
            _60fps.Apply();
        }

        public string requestUrl => null;

        #endregion


		#region serialized callbacks
		protected override void OnAfterDeserialize()
		{
			// Hands the work to the public method so other code can run the same step.
			_OnAfterDeserialize();
		}

		public void _OnAfterDeserialize()
		{
		}
		#endregion
    }
}
