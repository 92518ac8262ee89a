using System;
using TalroDor.Internal;
using TalroDor.Internal.Ad;
using TalroDor.Internal.Editor;
using TalroDor.Internal.Settings;
using CysaZo;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

/// <summary>
/// Holds the A/B-tested globals. The fields are created in DOInstanceInit, so the properties below
/// must not be read before it runs.
/// </summary>
public class ABTestHandlerSO : ABTestHandlerInterfaceSO
{
    /// <summary>
    /// Stays null until DOInstanceInit has run on this asset.
    /// </summary>
    public static ABTestHandlerSO instance;

    #region VALUES

    [SerializeField] private GlobalBool _SKIN_DEFAULT;
    [SerializeField] private GlobalBool _STARS;
    [SerializeField] private GlobalBool _NO_RV_MULT;
    [SerializeField] private GlobalBool _UI_STEP_TO_UNLOCK;
    [SerializeField] private GlobalBool canSkipLevelWithRvAtGameOverWithRV;
    public GlobalBool showTuto;
    public GlobalInt totalStepsToBonus;
    public GlobalPlayerPrefsInt colorManagerColorFrequencyChange;
    #endregion

    #region LIFE_CYCLE

    public override void DOInstanceInit()
    {
        instance = this;

        // Each global is rebuilt with its key and default. This replaces whatever the serialized
        // field held before.
        _SKIN_DEFAULT = new GlobalBool("SKIN_DEFAULT", false);
        _STARS = new GlobalBool("STARS", true);
        _NO_RV_MULT = new GlobalBool("NO_RV_MULT", false);
        _UI_STEP_TO_UNLOCK = new GlobalBool("UI_STEP_TO_UNLOCK", true);
        canSkipLevelWithRvAtGameOverWithRV = new GlobalBool("canSkipLevelWithRvAtGameOverWithRV", false);
        showTuto = new GlobalBool("showTuto", false);

        // The key is the same one read in UpdateDalmevanRemoteSettings. With no remote value, the
        // default is 4 steps.
        totalStepsToBonus = new GlobalInt("UIStepsToUnlockRoomBonus", 4);
        colorManagerColorFrequencyChange =
            new GlobalPlayerPrefsInt("colourManagerColorFrequencyChangeIfNotTouched",
                Settings.colourManagerColorFrequencyChange);
    }

    [HideInInspector] public bool SKIN_DEFAULT => _SKIN_DEFAULT.xxx(true);
    public bool STARS => _STARS.xxx();
    [HideInInspector] public bool NO_RV_MULT => _NO_RV_MULT.xxx();
    [HideInInspector] public bool UI_STEP_TO_UNLOCK => _UI_STEP_TO_UNLOCK.xxx();
    #endregion

    #region TALRODOR

    public override void DOAwake()
    {
        UpdateDalmevanRemoteSettings();
    }

    public void UpdateDalmevanRemoteSettings()
    {
        var settings = DalmevanTuneManager.GetItemOrDefault<RemoteSettings>();
        // totalStepsToBonus changes only when GetValue reports a found value. Otherwise it keeps
        // its default or earlier value.
        settings.TryGetValue("UIStepsToUnlockRoomBonus", out ABTestRemoteSettingsValue UIStepsToUnlockRoomBonus);
        var value3 = UIStepsToUnlockRoomBonus.GetValue(out bool foundValue3);
        if(foundValue3) totalStepsToBonus.SetFromAAValue(value3);

        AAAbtestUpdateDalmeVanTuneRemoteSettings();
    }

    public void AAAbtestUpdateDalmeVanTuneRemoteSettings()
    {
        // This is null when the scene has no ABTestVariablesHandler, and then nothing is loaded.
        DalmevanTuneAccess ab = (DalmevanTuneAccess)FindObjectOfType<ABTestVariablesHandler>()?.abTestModel;
        if (ab != null)
        {
            var settings = DalmevanTuneManager.GetItemOrDefault<RemoteSettings>();
            // An empty key set is skipped, so the model keeps its current values.
            if (settings.Keys.Count > 0)
            {
                ab.LoadValuesFromRemoteSettings(settings);
            }
        }
    }

    public void ResetRemoteSettings()
    {
        // Skin and tutorial defaults are restored even when no A/B model exists in the scene.
        SkinHandler.LoadDefaults();
        TutoManager.LoadDefaults();
        
        DalmevanTuneAccess ab = (DalmevanTuneAccess) FindObjectOfType<ABTestVariablesHandler>()?.abTestModel;
        ab?.LoadValuesFromDisabled();
    }

    public override void DOUpdateCohort()
    {
        //Load remote settings
        DalmevanTuneAccess ab = (DalmevanTuneAccess) FindObjectOfType<ABTestVariablesHandler>()?.abTestModel;
        if (ab != null)
        {
            // The test case is requested only when a model was found.
            Pipeline.Case abTestDalmeVanResponse = SessionDataProvider.instance.GetAAOptimizationTestCase();
            ab.LoadValuesWithAAVariation(abTestDalmeVanResponse);
            Debug.Log($"<color=green> ============= ON NUEVO TEST </color>");
        }
    }

    public void RefreshAbtest()
    {

        // The remote settings, variables and globals are all fixed before the PlayerPrefs reloads
        // at the end.
        foreach (var itemVORemoteSetting in
        TalroDor.Internal.Settings.Settings.Instance.DalmevanRemoteSettingsObjectsToFix)
        {
            foreach (var item in itemVORemoteSetting.DalmevanRemoteSettings)
            {
                item.FixRemoteSetting();
            }
        }
        foreach (var item in TalroDor.Internal.Settings.Settings.Instance.VariablesToFix)
        {
            item.FixVariableProperty();
        }

        foreach (var item in TalroDor.Internal.Settings.Settings.Instance.GlobalsToFix )
        {
            item.FixGlobal();
        }
        TalroDorCore.Instance.LoadRemoteSettingsFromPlayerPrefs();
        SmartyController.instance.LoadRemoteSettingsAndSaveLastActiveFromPlayerPrefs();
    }

    /// <summary>
    /// This resets every global created in DOInstanceInit. A global added there needs a matching
    /// reset here.
    /// </summary>
    public override void DOResetGlobalVariableABTest()
    {
        _SKIN_DEFAULT.Reset();
        _STARS.Reset();
        _NO_RV_MULT.Reset();
        _UI_STEP_TO_UNLOCK.Reset();
        canSkipLevelWithRvAtGameOverWithRV.Reset();
        totalStepsToBonus.Reset();
        showTuto.Reset();
        colorManagerColorFrequencyChange.Reset();
    }

    #endregion
}
