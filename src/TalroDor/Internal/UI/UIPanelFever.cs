using System.Collections;
using UnityEngine;
using TMPro;
using DG.Tweening;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.SOEvent;
using TalroDor.UI;
using UnityEngine.SceneManagement;


namespace TalroDor.Internal.UI
{
    /// <summary>
    /// Boost meter driven by FEVER_STATE. FILLING decays and redraws, READY_TO_TRIGGER shows the
    /// button, and EMPTY and FOUND skip drawing.
    /// </summary>
    public class UIPanelFever : UIPanelInterface 
    {
		[SerializeField] FEVER_STATE _STATE;
		public FEVER_STATE STATE 
		{
			get {
				return _STATE;
			}
			set {
				_STATE = value;
			}
		}

		MenuManagerSettings settings=>MenuManagerSettings.instance;

		FeverSettings feverSettings => FeverSettings.instance;

		public UnityEngine.UI.Image imageFill;

		public UnityEngine.UI.Image imageBorder;


		public UnityEngine.UI.Image imageBack;

		public TextMeshProUGUI text;

        public float currentAmount;
	    public float currentAlpha;

		public float currentTimeStamp;

        public float currentDecrementSpeed;

		public AAGameEvent onFeverTriggered;

		public bool isEnabled;
		
		public bool isInFever;

		public ButtonFever buttonFever;

		public	GlobalBool useFever;

		private int frameStamp;

		void Awake()
		{
			isEnabled = false;

		}

		void Start()
		{
		}

		public void OnGameStarted( bool isStarted )
		{
			if( !isStarted )
				return;

			Init();

			Setup();
		}

		//init Fever with correct values
		public void Init()
		{
			//Init fever
			currentAmount = useFever==null ? 0 : useFever.value ? 0.1f : 0f;

			// With alpha 0 the blink term in OnUpdate adds nothing, so the 0.4 floor sets the text
			// alpha.
			currentAlpha = useFever==null ? 0 : useFever.value ? 1f : 0f;

			currentTimeStamp = Time.timeSinceLevelLoad;

			isEnabled = true;

            currentDecrementSpeed = feverSettings.decrementalSpeed;

			//Init imagefill
			imageFill.color = feverSettings.fillColor;

			imageFill.fillAmount = 0.0f;

			//init text
			text.color = imageFill.color;

			text.SetText("");

			STATE = FEVER_STATE.EMPTY;

			//Init 1 call of update to set correctly values
			OnUpdate();
		}

		public void OnLevelCompleted( int level , bool success, int score )
		{
			if( success )
			{
				DOTween.Kill( imageFill );
				DOTween.Kill( imageBorder );
				DOTween.Kill( imageBack );
				DOTween.Kill( text );

				Init();
				STATE = FEVER_STATE.EMPTY;
				isInFever = false;

				Debug.Log("T_FEVER_VALUES:: LEVEL COMPLETED ");
			}
		}

		/// <summary>
		/// Tweens are killed before the reset so a running tween can't overwrite the values set
		/// here.
		/// </summary>
		public void Setup()
		{
			//setup state of the fever
			//clean state of animation
			DOTween.Kill( imageFill );
			DOTween.Kill( imageBorder );
			DOTween.Kill( imageBack );
			DOTween.Kill( text );

			//reset colors
			imageBorder.color = feverSettings.fillColor;

			//setup
			text.SetText("");

			STATE = FEVER_STATE.EMPTY;

			if( imageFill != null )
				imageFill.fillAmount = 0f;

			if( imageBorder != null )
				imageBorder.fillAmount = 1f;


			// The amount kept from the levels before.
			currentAmount = feverSettings.currentValue;
			isInFever = false;

			//Trigger Fever (Feature Gong it add 100% to trigger the fever
			if( useFever != null && useFever.value ==true )
			{
				// The state is chosen from the amount kept, before Add1Fever adds the increment.
				FeverTriggeredLogic();

				Add1Fever();				
			}
		}

		public void Add1Fever()
		{
			// Does nothing until Init has set the meter up; Awake clears isEnabled.
			if( !this.isEnabled )  return;

			currentAmount += feverSettings.incrementalValue;

			// Kept for the next levels, which load the scene again.
			feverSettings.currentValue = currentAmount;

			currentTimeStamp = Time.timeSinceLevelLoad;

			// The label shows the rounded amount, e.g. 12.6 becomes "13 % ".
			int roundedAmount = Mathf.RoundToInt( currentAmount );

			text.SetText(roundedAmount+" % ");
		}

		// ####################		FEVER TRIGGERED LOGIC
		void FeverTriggeredLogic()
		{
			// Below the minimum the meter stays FILLING and no listener is added to the button.
			if( currentAmount < feverSettings.acceptableValueToTriggerFever )//Fever not allowed to trigger yet
			{
				STATE = FEVER_STATE.FILLING;//if not fillen yet 

				return;
			}

			STATE = FEVER_STATE.READY_TO_TRIGGER;//Activete button and wait for player to ready_to_trigger

			buttonFever.Activate( OnClickedTriggerButton );
		}

		void OnClickedTriggerButton()
		{
			isInFever = true;

			//activate Fever Mode
			STATE = FEVER_STATE.ACTIVATED;

			//after a given time
			//Fever is over
			StartCoroutine( "FeverOver" );

			if( onFeverTriggered != null )
				onFeverTriggered.Raise();
		}

		public void OnFeverDone()
		{
			StopCoroutine( "FeverOver");
			DOTween.Kill( imageFill );
			DOTween.Kill( imageBorder );
			text.SetText("");

			STATE = FEVER_STATE.EMPTY;
			buttonFever.Desactivate();
			imageFill.fillAmount = 0;

			currentAmount = feverSettings.currentValue = 0;

			// The amount is zeroed first, so with a positive minimum this returns the meter to
			// FILLING.
			FeverTriggeredLogic();
			isInFever = false;
		}

		/// <summary>
		/// After the settings' fade time the fever is over: the amount drains to empty, then the
		/// game manager ends the fever, which reaches OnFeverDone.
		/// </summary>
		IEnumerator FeverOver()
		{
			yield return DOTween.To( ()=>currentAmount, x=>currentAmount = x, 0f, feverSettings.fadeSpeed ).SetId( imageFill ).WaitForCompletion();

			GameManager.Instance.OnFeverDone();
		}

		void ResetFrameStamp()
		{
			frameStamp = 0;
		}

		// ####################		FEVER UPDATE
		public void OnUpdate()
		{
			//decrement Fever
			if( ( Time.timeSinceLevelLoad - currentTimeStamp ) > 1f && STATE==FEVER_STATE.FILLING )
			{
				currentAmount -= feverSettings.decrementalSpeed;
				currentAmount = Mathf.Max( currentAmount, 0 );
			}

			if( STATE == FEVER_STATE.EMPTY || STATE == FEVER_STATE.FOUND )
				return;

			frameStamp++;
			
			//interpolate fever value
			currentAmount = currentAmount<0.1f? 0 :Mathf.Lerp( currentAmount, Mathf.Clamp( currentAmount, 0f, feverSettings.maxAmount ), 0.2f);

			// Fill is relative to the trigger minimum, e.g. 38 / 50 = 0.76. READY_TO_TRIGGER
			// overrides it to a full bar.
			imageFill.fillAmount =  currentAmount / ( feverSettings.acceptableValueToTriggerFever );

			if( STATE == FEVER_STATE.READY_TO_TRIGGER )
			{
				imageFill.fillAmount = 1f;			
			}

			// The gauge shows the same fill.
			FillImageFever.instance.AddProgress( imageFill.fillAmount - FillImageFever.instance.progress );

			// Alpha grows or shrinks by its own size times a sine, then is folded into 0.4..1.
			currentAlpha += Mathf.Sin( ((Time.realtimeSinceStartup + 0.5f)*feverSettings.feverBarBlinkSpeed)% 360 ) * currentAlpha;
			currentAlpha = Mathf.Abs(Mathf.Clamp( currentAlpha, -1,1f ));
			currentAlpha = Mathf.Max(currentAlpha, 0.4f );
			text.alpha = currentAlpha;

			//setup color fill image and border image by currentAmount
			if( feverSettings.fillImageAmountThresholds.Length > 0 )
			{
				// fill Color
				Color fillImageColor =feverSettings.fillImageAmountThresholds[feverSettings.fillImageAmountThresholds.Length-1].color;
				// Thresholds are read in order, and the first one whose amount exceeds the current
				// amount gives the colour. If none does, the last entry's colour stays. Setting i
				// to 999 ends the loop.
				for( int i = 0; i < feverSettings.fillImageAmountThresholds.Length; i++ )
				{
					if( feverSettings.fillImageAmountThresholds[i].amount > currentAmount )
					{
						fillImageColor = feverSettings.fillImageAmountThresholds[i].color;

						i = 999;
					}
				}
				imageFill.color = fillImageColor;
			} 

			
			if( feverSettings.frameImageAmountThresholds.Length > 0 )
			{
				// border Color
				Color borderImageColor =feverSettings.frameImageAmountThresholds[feverSettings.frameImageAmountThresholds.Length-1].color;
				for( int i = 0; i < feverSettings.frameImageAmountThresholds.Length; i++ )
				{
					if( feverSettings.frameImageAmountThresholds[i].amount > currentAmount )
					{
						borderImageColor = feverSettings.frameImageAmountThresholds[i].color;

						i = 999;
					}
				}
				imageBorder.color = borderImageColor;
			}

			// Sends a debug message every 60 calls that pass the EMPTY/FOUND check.
			if( frameStamp % 60 == 0 )
				Debug.Log("T_FEVER_VALUES JSON:: "+ @"{ ""currentAmount"":"+currentAmount+@",""feverSetting>minAmountToTriggerFever:"+feverSettings.acceptableValueToTriggerFever+@",""imageFill>fillAmount:"+imageFill.fillAmount+"}");
	    }
    }



}
