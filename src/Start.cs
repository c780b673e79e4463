// The start: hands over to the game.
internal static class Start
{
    private static void Main() => _SmallBasicProgram._Main();
}
