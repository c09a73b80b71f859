/// <summary>
/// Game states: begin, pause, win and lose, plus Init, LoadPlayer and GamePlay.
/// </summary>
public enum StateGame
{
    begin, pause, win, lose,
    Init, LoadPlayer, GamePlay
}
