using UnityEngine;
using UnityEngine.UI;

public class BouderFuse : PropertiesForBouderDisplayItem
{
	public override void ActiveMyItem()
	{
		this.headPanel.SetBounderBonusPanelText(string.Empty);
		// The shadow is first placed under the icon's parent so SetSiblingIndex matches the icon's
		// index among its siblings, then moved under the button; reversing these steps would take
		// the index from the wrong parent.
		this.shadow.transform.parent = this.btnIcon.transform.parent;
		this.shadow.transform.localScale = Vector3.one;
		this.shadow.transform.SetSiblingIndex(this.icon.transform.GetSiblingIndex());
		this.shadow.transform.parent = this.btnIcon.transform;
		this.shadow.SetActive(true);
		if (this.displayText)
		{
			this.displayText.text = "￫" + this.indexPanel;
		}
		if (this.nameType)
		{
			this.nameType.text = this.myItem.tierType;
			this.nameType.color = UICreater.GetColorTextName((int)this.myItem.tier);
		}
		this.icon.sprite = FuseManager.Instance.GetSpriteHeroInfuse((int)this.myItem.specie);
		this.btnIcon.transition = Selectable.Transition.None;
		this.btnIcon.interactable = true;
		this.isActived = true;
		// headPanel is cleared after its first use here, so a second ActiveMyItem on the same
		// instance reaches a null headPanel.
		this.headPanel = null;
	}

	public override void DisableMyItem()
	{
		if (this.shadow)
		{
			this.shadow.SetActive(false);
		}
		this.isActived = false;
	}

	public override void BtnClickMe()
	{
		// A tap on an active slot removes its item; a tap on an empty slot opens the hero picker
		// instead.
		if (this.isActived)
		{
			this.DisableMyItem();
			FuseManager.Instance.buttonClear.interactable = false;
			ResourceManager.Instance.IsSelectHeroCurrency = false;
			this.myItem.RemoveFuseItem();
			return;
		}
		MonoBehaviour.print("Fuse Press Select Create");
		this.myItem.OpenSelectHeroesFusePanel();
	}

	public GameObject shadow;
}
