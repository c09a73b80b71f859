/*
 * Floating damage label: each enable fires the text_damage animator trigger, SetTextDisplay writes
 * the amount, and EventFalseObj hides it.
 */
using UnityEngine;
using TMPro;

public class ShowTextLable : UnitParent
{
	private void OnEnable()
	{
		this.animText.SetTrigger("text_damage");
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetEndText()
	{
		this.SetTextDisplay(0f);
	}

	public override void SetTextDisplay(float _damage)
	{
		if (_damage == 0f)
		{
			return;
		}
		// A positive amount shows as "-" plus the converted value and a negative one as "+" plus
		// its absolute value, so -50 shows "+" and ConvertCash(50); zero leaves the text
		// unchanged.
		if (_damage > 0f)
		{
			this.txtShowDamage.text = "-" + Utilities.ConvertCash(_damage);
			return;
		}
		this.txtShowDamage.text = "+" + Utilities.ConvertCash(Mathf.Abs(_damage));
	}

	public void EventFalseObj()
	{
		base.gameObject.SetActive(false);
	}

	public Animator animText;

	public TextMeshPro txtShowDamage;

	private int ranTextAnim;
}
