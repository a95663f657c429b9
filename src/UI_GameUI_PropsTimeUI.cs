using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One HUD row for an active prop: it shows an icon chosen by prop type and a slider that drains
/// from 1 to 0 over the prop's effect time. The owning HUD binds the row with SetPropActivate and
/// releases it with Hide, which deactivates the object and drops the activation.
/// </summary>
public class UI_GameUI_PropsTimeUI : MonoBehaviour
{
	public Image propsIconImage;
	public Slider timeSlider;
	Run_Player.PropActivate thisPropActivate;

	/// <summary>
	/// Serializable, so the set of sprites can be assigned in the Inspector.
	/// </summary>
	[Serializable]
	public class PropsIcon
	{
		public Sprite Magnet;
		public Sprite Superman;
		public Sprite JetCans;
		public Sprite SpeedX2;
		public Sprite ScoreX2;
		public Sprite SpeedSlow;
		public Sprite OperationReversed;
	}

	public PropsIcon propsIcon = new PropsIcon ();
	public Run_Player.PropActivate getPropActivate
	{
		get{ 
			return thisPropActivate;
		}
	}
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Example: a prop activated at 10 s with an effectTime of 5, checked at 12 s, gives a gap
		// of 2 and a slider value of 0.6. Values outside 0 to 1, such as after the prop expires,
		// leave the slider unchanged.
		float gap = Time.time - thisPropActivate.getTime;
		float gapM = 1 - gap / thisPropActivate.effectTime;
		if (gapM >= 0 && gapM <= 1) {
			timeSlider.value = gapM;
		}
	}

	public void SetPropActivate (Run_Player.PropActivate setActivate)
	{
		gameObject.SetActive (true);
		thisPropActivate = setActivate;
		// Unlisted types keep whatever sprite the row already had.
		switch (setActivate.propsType) {
		case Run_PropsType.Magnet:
			propsIconImage.sprite = propsIcon.Magnet;
			break;
		case Run_PropsType.JetCans:
			propsIconImage.sprite = propsIcon.JetCans;
			break;
		case Run_PropsType.SpeedX2:
			propsIconImage.sprite = propsIcon.SpeedX2;
			break;
		case Run_PropsType.SpeedSlow:
			propsIconImage.sprite = propsIcon.SpeedSlow;
			break;
		case Run_PropsType.ScoreX2:
			propsIconImage.sprite = propsIcon.ScoreX2;
			break;
		case Run_PropsType.OperationReversed:
			propsIconImage.sprite = propsIcon.OperationReversed;
			break;
		case Run_PropsType.Superman:
			propsIconImage.sprite = propsIcon.Superman;
			break;
		}
	}	

	public void Hide()
	{
		gameObject.SetActive (false);
		// Update does not run while the object is inactive, so this null is not read until the row
		// is bound again.
		thisPropActivate = null;
	}
}
