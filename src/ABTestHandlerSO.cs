using System;
using TalroDor.Internal;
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
    /// <summary>
    /// The daily challenge's variant, read by the daily challenge menu.
    /// </summary>
    public GlobalInt ABTestDaily;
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
                RemoteConfigDefaultValue.instance.colourManagerColorFrequencyChange);
        ABTestDaily = new GlobalInt("ABTestDaily", RemoteConfigDefaultValue.instance.ABTestDaily);
    }

    [HideInInspector] public bool SKIN_DEFAULT => _SKIN_DEFAULT.value;
    public bool STARS => _STARS.value;
    [HideInInspector] public bool NO_RV_MULT => _NO_RV_MULT.value;
    [HideInInspector] public bool UI_STEP_TO_UNLOCK => _UI_STEP_TO_UNLOCK.value;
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
        var value = UIStepsToUnlockRoomBonus.GetValue(out bool found);
        if(found) totalStepsToBonus.SetFromAAValue(value);

        AAAbtestUpdateDalmeVanTuneRemoteSettings();
    }

    /// <summary>
    /// The A/B values are this asset's flags: each takes its remote value, or its default while
    /// the remote settings have none.
    /// </summary>
    public void AAAbtestUpdateDalmeVanTuneRemoteSettings()
    {
        var settings = DalmevanTuneManager.GetItemOrDefault<RemoteSettings>();
        LoadValuesFromRemoteSettings(settings);
    }

    /// <summary>
    /// Back to the defaults: every global of this asset, and the flags as with no remote value.
    /// </summary>
    public void ResetRemoteSettings()
    {
        DOResetGlobalVariableABTest();
        LoadValuesFromRemoteSettings(new RemoteSettings());
    }

    public override void DOUpdateCohort()
    {
        //Load remote settings
        UpdateDalmevanRemoteSettings();
    }

    public void RefreshAbtest()
    {
        UpdateDalmevanRemoteSettings();
    }

    /// <summary>
    /// Sets each feature flag from the remote value under its name, or from its default in
    /// RemoteConfigDefaultValue when the remote settings do not hold it.
    /// </summary>
    public void LoadValuesFromRemoteSettings(RemoteSettings settings)
    {
        var defaults = RemoteConfigDefaultValue.instance;
        LoadValue(settings, _USE_QUEST, defaults.USE_QUEST);
        LoadValue(settings, _SHOW_SHOP_PAGE_1, defaults.SHOW_SHOP_PAGE_1);
        LoadValue(settings, _SHOW_SHOP_PAGE_2, defaults.SHOW_SHOP_PAGE_2);
        LoadValue(settings, _SHOW_SHOP_PAGE_3, defaults.SHOW_SHOP_PAGE_3);
        LoadValue(settings, _USE_SOUND, defaults.USE_SOUND);
        LoadValue(settings, _USE_NEW_LEVELS, defaults.USE_NEW_LEVELS);
        LoadValue(settings, _USE_SHOP, defaults.USE_SHOP);
        LoadValue(settings, _USE_CHEST_ROOM, defaults.USE_CHEST_ROOM);
        LoadValue(settings, _USE_DAILY_GIFT, defaults.USE_DAILY_GIFT);
        LoadValue(settings, _USE_PROGRESSION_SKIN_END, defaults.USE_PROGRESSION_SKIN_END);
        LoadValue(settings, _USE_WHEEL_OF_FORTUNE, defaults.USE_WHEEL_OF_FORTUNE);
        LoadValue(settings, _USE_CLAIM_WHEEL_BUTTON_MINI_GAME, defaults.USE_CLAIM_WHEEL_BUTTON_MINI_GAME);
        LoadValue(settings, ABTestDaily, defaults.ABTestDaily);
    }

    /// <summary>
    /// The global takes the remote value under its name, else the default.
    /// </summary>
    static void LoadValue<T>(RemoteSettings settings, IGlobalValue<T> global, T defaultValue)
    {
        settings.TryGetValue(global.name, out ABTestRemoteSettingsValue remoteValue);
        var value = remoteValue.GetValue(out bool found);
        if (found) global.SetFromAAValue(value);
        else global.Set(defaultValue);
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
        ABTestDaily.Reset();
    }

    #endregion
}
