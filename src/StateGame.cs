public enum StateGame
{
    begin, pause, win, lose
}
