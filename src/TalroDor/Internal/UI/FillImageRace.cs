/*
 * Level progress bar whose fill, from 0 to 1, follows a private progression value. Init clears the
 * fill and writes the level numbers, and Setup paints the normal colours from the race bar
 * settings. Every change of the value (ForceProgression, Increment, DecrementProgression) goes
 * through AnimFillImage. That method stops the running fill tween, recolours the bar for success
 * or normal, and tweens the fill over half a second. When the value has reached 1, it carries the
 * excess into the next bar, empties the fill and updates the level texts.
 */
using UnityEngine.UI;
using TalroDor.Internal.Settings;
using TalroDor.Internal.Settings.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.SceneManagement;


namespace TalroDor.Internal.UI
{
    public class FillImageRace : UIProgression
    {
	    private MenuManagerSettings settings => MenuManagerSettings.instance;

	    private ProgressBarRaceSettings progressBarSettings => settings.progressBarRaceSettings;

		public Image fillImage;

		[UnityEngine.SerializeField] Image imageRoundLeft;

		[UnityEngine.SerializeField] Image imageRoundLeftBorder;

		[UnityEngine.SerializeField] Image imageRoundRight;

		[UnityEngine.SerializeField] Image imageRoundRightBorder;

		[UnityEngine.SerializeField] Image imageFillBorder;

		[UnityEngine.SerializeField] TextMeshProUGUI textCurrentLevel;

		[UnityEngine.SerializeField] TextMeshProUGUI textNextLevel;

		private float _currentProgression;

		private DG.Tweening.Tween tweenFillImage;

		/// <summary>
		/// Optional flag; null counts as false everywhere it is read.
		/// </summary>
		[UnityEngine.SerializeField] GlobalBool forceFillImageProgressionToOneWhenSuccess;

		void Start()
        {
        }

		/// <summary>
		/// With the flag set, the left text shows the current level, otherwise the one before: at
		/// level 5 it shows 5 or 4, and the right text shows 5 either way.
		/// </summary>
		public override void Init( int currentLevel,int steps=0 )
		{
			if( fillImage != null )
				fillImage.fillAmount = 0;

			if( textCurrentLevel!=null )
			{
				if( forceFillImageProgressionToOneWhenSuccess!=null && forceFillImageProgressionToOneWhenSuccess.value )
					textCurrentLevel.SetText( currentLevel+"" );
				else
					textCurrentLevel.SetText( (currentLevel-1)+"" );
			}

			if( textNextLevel != null )
				textNextLevel.SetText( (currentLevel)+"" );
		}

		public override void Setup()
		{
			if( imageRoundLeftBorder )
				imageRoundLeftBorder.color = progressBarSettings.colorRoundLeft;
			
			if( imageRoundRightBorder )
				imageRoundRightBorder.color = progressBarSettings.colorRoundRight;

			if( imageFillBorder )
				imageFillBorder.color = progressBarSettings.colorFillBack;

			if( imageRoundLeft )
				imageRoundLeft.color = progressBarSettings.colorRoundLeft;
			
			if( imageRoundRight )
				imageRoundRight.color = progressBarSettings.colorRoundRight;

			if( fillImage )
				fillImage.color = progressBarSettings.colorFill;

			if( textCurrentLevel )
				textCurrentLevel.color = progressBarSettings.colorTextLevelLeft;

			if( textNextLevel )
				textNextLevel.color = progressBarSettings.colorTextLevelRight;

		}

		public override void ForceProgression( int currentProgressionInt )
		{
			// The integer counts tenths, as in DecrementProgression, so 3 forces 0.3.
			ForceProgression( UnityEngine.Mathf.Clamp01( currentProgressionInt/10f ) );//get current progression and clamp it to 0f, 1f
		}

		public override void ForceProgression( float currentProgression )
		{
			_currentProgression = currentProgression;

			//Animate the fill bar
			AnimFillImage();
		}

		public override void DecrementProgression( float amount )
		{
			_currentProgression -= amount;

			// Going below 0 above level 1 refills the bar, as the level before. The level reached
			// and the score are the player's and stay. At level 1 the value may stay negative.
			if( _currentProgression < 0 && CurrentLevel.instance.currentLevel > 0 )
			{
				_currentProgression = 1.0f;
			}

			AnimFillImage();
		}

		public override void DecrementProgression( int amount )
		{
			DecrementProgression( amount/10f );
		}

		public override void Increment()
		{
			// A step with no argument adds 0.1, one tenth of the bar, matching the tenths used by
			// the integer overloads.
			Increment( 0.1f );
		}

		public override void Increment( float pourcentToAdd )
		{
			_currentProgression += pourcentToAdd;

			//Animate the fill bar
			AnimFillImage();
		}

		void AnimFillImage()
		{
			// Killing the previous tween keeps two fill animations from competing; by default a
			// killed DOTween tween does not run its OnComplete.
			if( tweenFillImage != null )
				tweenFillImage.Kill();

			// Colours are chosen before the tween starts, so a value at or over 1 shows success
			// colours while it fills.
			CheckIfCompleted();

			tweenFillImage = fillImage.DOFillAmount( _currentProgression , 0.5f ).OnComplete( ()=>
																							{
									//progression can ONLY be during 0f and 1f
									//if progression goes beyond 1f, replace the 0f with the current progressionExceding 
									if( _currentProgression < 1.0f )
										return;
									// For example, a value of 1.3 leaves 0.3 as the new
									// progression while the fill drops to 0 in 0.1 seconds; the
									// next change animates from there.
									float progressionExceding = _currentProgression > 1.0f? UnityEngine.Mathf.Abs( _currentProgression - 1.0f ) : 0.0f;

									_currentProgression = 0f + progressionExceding;

									fillImage.DOFillAmount( 0f , 0.1f );

									// With the flag set, the left text keeps the value Init wrote.
									if( textCurrentLevel!=null && ( forceFillImageProgressionToOneWhenSuccess==null || forceFillImageProgressionToOneWhenSuccess.value == false ) )
										textCurrentLevel.SetText( CurrentLevel.instance.GetCurrentLevelString() );

									if( textNextLevel != null )
										textNextLevel.SetText( CurrentLevel.instance.GetNextLevelString() );
								} );
		}

		void CheckIfCompleted()
		{
			// Below 1, Setup reapplies the normal colours, undoing an earlier success colouring.
			if( _currentProgression >= 1f )
				SetColorSuccess();
			else
				Setup();
		}
		public override void OnLevelCompleted( int level, bool success, int score )
		{
			// Forcing 1 makes the check in AnimFillImage paint success colours, then roll the bar
			// over and advance the level texts when the tween ends.
			base.OnLevelCompleted(level, success, score);

			if( success )
			{
				if( forceFillImageProgressionToOneWhenSuccess != null && forceFillImageProgressionToOneWhenSuccess.value == true )
					SetColorSuccess();

				ForceProgression( 1.0f );					
			}
		}

		/// <summary>
		/// The same parts as Setup, in success colours; each part is optional and skipped when
		/// unassigned.
		/// </summary>
		public void SetColorSuccess()
		{
			if( fillImage )
				fillImage.color = progressBarSettings.colorFillSuccess;

			if( imageRoundLeft )
				imageRoundLeft.color = progressBarSettings.colorRoundSuccess;
			
			if( imageRoundRight )
				imageRoundRight.color = progressBarSettings.colorRoundSuccess;

			if( imageRoundLeftBorder )
				imageRoundLeftBorder.color = progressBarSettings.colorRoundSuccess;
			
			if( imageRoundRightBorder )
				imageRoundRightBorder.color = progressBarSettings.colorRoundSuccess;

			if( imageFillBorder )
				imageFillBorder.color = progressBarSettings.colorFillSuccess;

			if( textCurrentLevel )
				textCurrentLevel.color = progressBarSettings.colorTextLevelSuccess;

			if( textNextLevel )
				textNextLevel.color = progressBarSettings.colorTextLevelRightSuccess;
		}
    }
}
