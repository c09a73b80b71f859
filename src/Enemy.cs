/// <summary>
/// The kinds Enemy8 can fight as, by its typeEnemy: each kind picks its own attack.
/// </summary>
public enum Enemy
{
    Rac1, Rac2, Rac3, Rac4, Rac5, Rac6,
    Bul_1, Bul_2, Bul_3, Bul_4,
    Zom_1, Zom_2, Zom_3, Zom_4, Zom_6,
    Pla_4, Mum_3, Uni_5
}
