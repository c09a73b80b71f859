/// <summary>
/// The store product ids of one hero's costumes, in CostumeData order (Purchaser.skinpacks).
/// </summary>
[System.Serializable]
public class SkinPacks
{
	public string[] skinPack;
}
