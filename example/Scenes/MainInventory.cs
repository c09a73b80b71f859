// The Main scene's inventory panels: the InventoryPanel (bag, equip slots, item card, sell, fuse,
// enhance and rune panels and its popups, which its SetUpBegin finds among its children) and the
// hero screen (HeroAndSkillPanel: skills, rune-support slots, skins, the evolve popup template).
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Example.Scenes
{
    public static partial class Main
    {
        /// <summary>
        /// Builds the inventory panel, its item card and popups, and the hero screen. Each array is
        /// sized here, so the panels see exactly these counts (140 bag slots, 6 equip slots, 5
        /// tabs, 3 skills, one skin per costume row).
        /// </summary>
        static void Inventory(MenuController menu)
        {
            DataController data = DataController.instance;
            InventoryPanel inv = menu.inventoryPanel = Add<InventoryPanel>(menu.transform, "InventoryPanel");
            Transform t = inv.transform;
            // There are five character animations but seven icon buttons. Only the first five
            // icons get BtnChangeDisplayHero, in the loop below.
            inv.charAnim = Tiles<SkeletonGraphic>(t, "char", 5).ToArray();
            inv.lockHeroObj = Objs(t, "lockHero", 8);
            inv.iconBtn = Tiles<Image>(t, "iconBtn", 7).ToArray();
            // highlightBtn0..4 and unHighLightBtn0..4 give one pair of sprites for each of the
            // five tabs.
            inv.highlightBtn = Arts("highlightBtn", 5);
            inv.unHighLightBtn = Arts("unHighLightBtn", 5);
            inv.warningObj = Objs(t, "warning", 2);
            // The order matters: index 0 is the unlocked sprite and index 1 the locked one.
            inv.lockOrUnlockItemSp = new[] { Art("unlockItem"), Art("lockItem") };
            // These names are both the tab button labels and their order. Tab k passes k to
            // BtnChangeTab.
            inv.tabName = new[] { "Weapon", "Armor", "Accessory", "Rune", "Stone" };
            inv.bouderSlotInventorys = Tiles<BouderSlotInventory>(t, "slot", 140);
            // Each bag slot's own BtnClickMe is bound to a tap on that slot.
            foreach (BouderSlotInventory slot in inv.bouderSlotInventorys) Tap(slot, slot.BtnClickMe);
            inv.bouderEquipInventorys = Tiles<BouderEquipInventory>(t, "equip", 6);
            foreach (BouderEquipInventory equip in inv.bouderEquipInventorys) Tap(equip, equip.BtnClickMe);
            // h runs only over charAnim's length, so iconBtn[h] passes hero index h for h = 0..4.
            for (int h = 0; h < inv.charAnim.Length; h++) Tap(inv.iconBtn[h], inv.BtnChangeDisplayHero, h);
            for (int k = 0; k < inv.tabName.Length; k++) Btn(t, inv.tabName[k], inv.BtnChangeTab, k);
            // Fuse and Sell pass true to their handlers. Auto equip and Add slot pass nothing.
            inv.btnFuse = Btn(t, "Fuse", inv.BtnFuse, true).gameObject;
            inv.btnAutoEquip = Btn(t, "Auto equip", inv.BtnAutoEquip).gameObject;
            inv.btnSell = Btn(t, "Sell", inv.BtnBulkSell, true).gameObject;
            inv.btnAddSlot = Btn(t, "Add slot", inv.BtnAddSlot).gameObject;
            Btn(t, "Full info", inv.BtnFullInfoHero);
            Btn(t, "Close", inv.CloseMe);

            // The item card is a child of the inventory and gets a back reference to it through
            // myInventoryPanel.
            InfoItemPanelInventory info = inv.infoItemInventoryPanel = Add<InfoItemPanelInventory>(t, "InfoItemPanel");
            info.myInventoryPanel = inv;
            Transform i = info.transform;
            info.bouderInfoProperties = Objs(i, "property", 5);
            // Each of the five property rows gets its own "compare" child.
            foreach (GameObject p in info.bouderInfoProperties) Add<CompareObj>(p.transform, "compare", true);
            info.propertiesInfoTexts = Tiles<TextMeshProUGUI>(i, "propertyText", 5).ToArray();
            info.bouderInfoPropertiesBonusItem = Objs(i, "bonus", 4);
            info.propertiesBonusTexts = Tiles<TextNeedTranslate>(i, "bonusText", 4).ToArray();
            info.bouderInfoPropertiesSetItem = Objs(i, "set", 2);
            info.propertiesSetTexts = Tiles<TextNeedTranslate>(i, "setText", 2).ToArray();
            info.bouderInfoBonusByRune = Objs(i, "runeBonus", 4);
            info.propertiesByRuneTexts = Tiles<TextNeedTranslate>(i, "runeText", 4).ToArray();
            // There are six rune frames and six rune icons, matched by index, with six table and
            // six line sprites named table0..5 and line0..5.
            info.bouderRune = Tiles<Image>(i, "bouderRune", 6).ToArray();
            info.iconRune = Tiles<Image>(i, "iconRune", 6).ToArray();
            info.tableSp = Arts("table", 6);
            info.lineBouderSp = Arts("line", 6);
            info.btnEquip = Btn(i, "Equip", info.BtnEquip).gameObject;
            info.btnUnEquip = Btn(i, "Unequip", info.BtnUnEquip).gameObject;
            info.btnSell = Btn(i, "Sell", info.BtnSell).gameObject;
            // The assignment happens inside the call, so the same Image is both stored in
            // btnEnhance and bound to BtnEnhance. The next two lines do the same for btnRune and
            // lockImg.
            Tap(info.btnEnhance = Add<Image>(i, "btnEnhance", true), info.BtnEnhance);
            Tap(info.btnRune = Add<Image>(i, "btnRune", true), info.BtnRune);
            Tap(info.lockImg = Add<Image>(i, "lockImg", true), info.BtnLockItemInventory);
            Btn(i, "Close", info.CloseMe);

            // TableInfoSmall and the popups below get no fields set here beyond their buttons.
            Add<TableInfoSmall>(t, "TableInfoSmall");
            ConfirmPanelInInventory confirm = Add<ConfirmPanelInInventory>(t, "ConfirmPanelInInventory");
            Btn(confirm.transform, "Yes", confirm.BtnYes);
            AddSlotPanel addSlot = Add<AddSlotPanel>(t, "AddSlotPanel");
            Btn(addSlot.transform, "Yes", addSlot.BtnYes);
            FullInfoHeroPanel fullInfo = Add<FullInfoHeroPanel>(t, "FullInfoHeroPanel");
            Btn(fullInfo.transform, "Close", fullInfo.CloseMe);
            FuseConfirmPanel fused = Add<FuseConfirmPanel>(t, "FuseConfirmPanel");
            Btn(fused.transform, "Close", fused.CloseMe);
            ConfirmAttachRunePanel attach = Add<ConfirmAttachRunePanel>(t, "ConfirmAttachRunePanel");
            Btn(attach.transform, "Yes", attach.BtnYesAttackRune);
            // This popup mirrors the item card's property, bonus and set rows, but with plain Text
            // instead of TextMeshProUGUI or TextNeedTranslate, and it has no action buttons.
            InfoItemNoBtnPanel noBtn = Add<InfoItemNoBtnPanel>(t, "InfoItemNoBtnPanel");
            noBtn.bouderInfoProperties = Objs(noBtn.transform, "property", 5);
            noBtn.propertiesInfoTexts = Tiles<Text>(noBtn.transform, "propertyText", 5).ToArray();
            noBtn.bouderInfoPropertiesBonusItem = Objs(noBtn.transform, "bonus", 4);
            noBtn.propertiesBonusTexts = Tiles<Text>(noBtn.transform, "bonusText", 4).ToArray();
            noBtn.bouderInfoPropertiesSetItem = Objs(noBtn.transform, "set", 2);
            noBtn.propertiesSetTexts = Tiles<Text>(noBtn.transform, "setText", 2).ToArray();
            // Arts loads sprites by the same names as the item card (table0..5, line0..5) in
            // separate arrays.
            noBtn.tableSps = Arts("table", 6);
            noBtn.lineSps = Arts("line", 6);

            SellListPanel sell = inv.sellListPanel = Add<SellListPanel>(t, "SellListPanel");
            sell.myInventoryPanel = inv;
            // The sell list has ten tiles, created with Tiles as a whole list.
            sell.bouderInListSells = Tiles<BouderInListSell>(sell.transform, "sellTile", 10);
            Btn(sell.transform, "Sell", sell.BtnSell);
            Btn(sell.transform, "Close", sell.CloseMe);

            FusePanel fuse = inv.fusePanel = Add<FusePanel>(t, "FusePanel");
            fuse.myInventoryPanel = inv;
            fuse.bouderFuses = Tiles<BouderFuse>(fuse.transform, "fuseTile", 7);
            // listTempFuse starts as 0..6, one entry per fuse tile.
            fuse.listTempFuse = Enumerable.Range(0, 7).ToList();
            fuse.bouderFuseItemSlots = Tiles<BouderFuseSlot>(fuse.transform, "fuseItemSlot", 1);
            fuse.bouderFuseRuneSlots = Tiles<BouderFuseSlot>(fuse.transform, "fuseRuneSlot", 1);
            // There is one item slot and one rune slot. What Tap returns for each is kept as that
            // slot's btnIcon.
            foreach (BouderFuseSlot slot in fuse.bouderFuseItemSlots.Concat(fuse.bouderFuseRuneSlots)) slot.btnIcon = Tap(slot, slot.BtnClickMe);
            fuse.desText1FuseItem = TextObj(fuse.transform, "desText1FuseItem");
            fuse.desText2FuseItem = TextObj(fuse.transform, "desText2FuseItem");
            fuse.desTextFuseRune = TextObj(fuse.transform, "desTextFuseRune");
            fuse.btnFuse = Obj(fuse.transform, "fuse", false); // shown once an item is in the slot
            // The Fuse button is a child of the hidden "fuse" object, so it shows only when that
            // object does.
            Btn(fuse.btnFuse.transform, "Fuse", fuse.BtnFuse);
            Btn(fuse.transform, "Close", fuse.CloseMe);

            EnhancePanel enhance = inv.enhancePanel = Add<EnhancePanel>(t, "EnhancePanel");
            enhance.myInventoryPanel = inv;
            // Ten enhance tiles are created, each bound to its own BtnClickMe.
            enhance.bouderEnhanceInventorys = Tiles<BouderEnhanceInventory>(enhance.transform, "enhanceTile", 10);
            foreach (BouderEnhanceInventory tile in enhance.bouderEnhanceInventorys) Tap(tile, tile.BtnClickMe);
            enhance.btnEnhance = Btn(enhance.transform, "Enhance", enhance.BtnEnhance);
            Btn(enhance.transform, "Close", enhance.CloseMe);
            // The prepare panel is nested inside the enhance panel but points back to the
            // inventory, not to the enhance panel.
            EnhancePreparePanel prepare = enhance.enhancePreparePanel = Add<EnhancePreparePanel>(enhance.transform, "EnhancePreparePanel", true);
            prepare.myInventoryPanel = inv;
            prepare.bouderPrepareEnhanceInventorys = Tiles<BouderPrepareEnhanceInventory>(prepare.transform, "prepareTile", 5);
            // There are five base-info rows with TextMeshProUGUI texts and four property rows with
            // TextNeedTranslate texts, each pair matched by index.
            enhance.BouderInfos = Objs(enhance.transform, "baseInfo", 5);
            enhance.propertiesBaseInfoTexts = Tiles<TextMeshProUGUI>(enhance.transform, "baseInfoText", 5).ToArray();
            enhance.bouderInfoPropertiesItem = Objs(enhance.transform, "property", 4);
            enhance.propertiesTexts = Tiles<TextNeedTranslate>(enhance.transform, "propertyText", 4).ToArray();

            RunePanel rune = inv.runePanel = Add<RunePanel>(t, "RunePanel");
            rune.myInventoryPanel = inv;
            // The rune panel has five rune tiles and six slots. iconOfSlot has six images, one per
            // slot.
            rune.bourderRunes = Tiles<BouderRune>(rune.transform, "runeTile", 5);
            rune.bouderSlotRunes = Tiles<BouderSlotRune>(rune.transform, "runeSlot", 6);
            rune.iconOfSlot = Tiles<Image>(rune.transform, "iconOfSlot", 6).ToArray();
            foreach (BouderRune tile in rune.bourderRunes) Tap(tile, tile.BtnClickMe);
            foreach (BouderSlotRune slot in rune.bouderSlotRunes) Tap(slot, slot.BtnClickMe);
            Btn(rune.transform, "Remove rune", rune.BtnRemoveRune);
            Btn(rune.transform, "Close", rune.CloseMe);

            HeroAndSkillPanel hero = menu.heroAndSkillPanel = Add<HeroAndSkillPanel>(menu.transform, "HeroAndSkillPanel");
            // Three skills get indexes 0..2, each with two support slots, a tap on the skill and
            // its own Unlock button.
            hero.bouderSkills = Enumerable.Range(0, 3).Select(s =>
            {
                BouderSkill skill = Add<BouderSkill>(hero.transform, "skill" + s, true);
                skill.index = s;
                skill.bouderSlotSupportSkill = Tiles<BouderSlotRuneSupportSkill>(skill.transform, "skillSlot", 2).ToArray();
                Tap(skill, skill.BtnClickMe);
                Btn(skill.transform, "Unlock", skill.BtnUnlock);
                return skill;
            }).ToArray();
            hero.bouderRuneSupportHeros = Tiles<BouderRuneSupportHero>(hero.transform, "heroSlot", 3).ToArray();
            // Arts runs once per hero slot, so each of the three slots holds its own array of
            // setting0..2 sprites.
            foreach (BouderRuneSupportHero slot in hero.bouderRuneSupportHeros)
            {
                slot.runeSupportSettingSprite = Arts("setting", 3);
                Tap(slot, slot.BtnClickMe);
                // The lock image is stored in btnlockObj and bound to BtnUnlock, apart from the
                // tap on the slot itself.
                Tap(slot.btnlockObj = Add<Image>(slot.transform, "btnlockObj", true), slot.BtnUnlock);
            }
            hero.bouderRuneSupports = Tiles<BouderRuneSupport>(hero.transform, "runeSupport", 4).ToArray();
            foreach (BouderRuneSupport tile in hero.bouderRuneSupports) Tap(tile, tile.BtnClickMe);
            // One skin tile is made per costume row. Index s is the row's position in costumeData.
            hero.bouderSkins = Enumerable.Range(0, data.costumeData.costumeData.Count).Select(s =>
            {
                BouderSkin skin = Add<BouderSkin>(hero.transform, "skin" + s, true);
                skin.index = s;
                skin.propertiesText = Tiles<TextNeedTranslate>(skin.transform, "propertyText", 2).ToArray();
                skin.btnBuyByDiamond = Btn(skin.transform, "Buy", skin.BtnBuyDiamond).gameObject;
                skin.btnBuyByIAP = Btn(skin.transform, "Buy in store", skin.BtnBuyIAP).gameObject;
                skin.btnUse = Btn(skin.transform, "Use", skin.BtnUse).gameObject;
                // usedText is the first TextNeedTranslate on the Use button or under it, so the
                // Use label must carry one.
                skin.usedText = skin.btnUse.GetComponentInChildren<TextNeedTranslate>();
                Tap(skin, skin.WatchSkin);
                return skin;
            }).ToArray();
            EvolvelEffectPanel evolve = hero.evolvelEffectPanel = Add<EvolvelEffectPanel>(hero.transform, "EvolvelEffectPanel");
            evolve.anim = evolve.gameObject.AddComponent<Animator>();
            // The evolve popup plays through an Animator whose animFile is set to "evolveeffect".
            evolve.anim.animFile = "evolveeffect";
            evolve.btnClose = Btn(evolve.transform, "Close", evolve.CloseMe).gameObject;
            Btn(hero.transform, "Evolve", hero.BtnEvolve);
            Btn(hero.transform, "Close", hero.CloseMe);
        }

        /// <summary>
        /// Builds the names name0..name(n-1) and loads each with Art. For example, ("setting", 3)
        /// gives setting0, setting1, setting2, and n = 0 gives an empty array.
        /// </summary>
        static Sprite[] Arts(string name, int n)
        {
            return Enumerable.Range(0, n).Select(k => Art(name + k)).ToArray();
        }

        /// <summary>A text object shown through TextNeedTranslate (the fuse panel's GameObject texts).</summary>
        static GameObject TextObj(Transform parent, string name)
        {
            // Text and TextNeedTranslate go on the same object. The caller keeps the GameObject,
            // not either component.
            GameObject go = Obj(parent, name);
            go.AddComponent<Text>();
            go.AddComponent<TextNeedTranslate>();
            return go;
        }
    }
}
