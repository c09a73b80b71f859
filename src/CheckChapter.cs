/// <summary>
/// The campaign chapter a battle plays; chapter2 takes the *_CT2 mission assets.
/// </summary>
public enum CheckChapter
{
    chapter1,
    chapter2,
}
